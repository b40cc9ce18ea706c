using System;
using System.Threading;
using System.Threading.Tasks;

namespace Ralrolio.Core.Infraestructure.Utils
{
    public class WatchTaskAsync<T>
    {
        public Task<T> Task { get; private set; }

        public CancellationTokenSource TokenSource { get; set; }

        public delegate void TaskCompleted(T source, EventArgs e);

        public event TaskCompleted OnTaskCompleted;

        public WatchTaskAsync(Task<T> task)
        {
            Task = task;

            TokenSource = new CancellationTokenSource();

            Watch(task);
        }

        private async void Watch(Task<T> task)
        {
            // Aunque la tarea ya haya terminado, no avisa dentro del constructor, antes de que el llamante se suscriba
            await System.Threading.Tasks.Task.Yield();
            try
            {
                await task;
            }
            catch (Exception)
            {
                // Una tarea fallida o cancelada también avisa, con el valor por defecto; el fallo queda en Task
            }

            if (OnTaskCompleted != null)
            {
                OnTaskCompleted(task.Status == TaskStatus.RanToCompletion ? task.Result : default(T), new EventArgs());
            }
        }

    }
}
