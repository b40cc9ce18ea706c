using System;
using System.Threading;
using System.Threading.Tasks;

namespace Ralrolio.Core.Infraestructure.Utils
{
    public class WatchTaskAsync<T>
    {
        private Task task;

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
            await task;

            if (OnTaskCompleted != null)
            {
                OnTaskCompleted(task.Result, new EventArgs());
            }
        }

    }
}
