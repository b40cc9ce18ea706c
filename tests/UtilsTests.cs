/*
 * These tests cover three utilities: a password hash that depends on the login, ResultMessage,
 * which collects the outcomes of a process into one text, and WatchTaskAsync, which raises
 * OnTaskCompleted when a task ends. The last test installs a SynchronizationContext that only
 * queues posted callbacks. Notifications therefore run when the test drains that queue, and the
 * previous context is restored afterwards.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

namespace Ralrolio.Core.Infraestructure.Utils.Tests
{
    public class UtilsTests
    {
        [Fact]
        public void CalculaElHashDeLaContrasenaConElLoginEnMayusculas()
        {
            // SHA-256 de "secretoUSUARIO" en Base64, calculado fuera de la librería
            Assert.Equal("49Af5gFF/fuNMCeoru+jQkhUnpnc6bS/yajmSEl201A=", AuthenticationUtils.CalculateHash("secreto", "usuario"));
            // Changing the case of the login must give the same hash, because the login is
            // upper-cased before hashing.
            Assert.Equal(AuthenticationUtils.CalculateHash("secreto", "usuario"), AuthenticationUtils.CalculateHash("secreto", "Usuario"));
            // Changing the case of the password must give a different hash.
            Assert.NotEqual(AuthenticationUtils.CalculateHash("secreto", "usuario"), AuthenticationUtils.CalculateHash("Secreto", "usuario"));
        }

        [Fact]
        public void ReuneLosResultadosDeUnProcesoEnUnMensaje()
        {
            var correcto = new ResultMessage();
            correcto.AddError(true);
            correcto.AddError(true);
            Assert.False(correcto.HasErrors());
            Assert.Equal("Proceso realizado correctamente", correcto.BuildMessage());
            Assert.Equal("Importación terminada", correcto.BuildMessage("Importación terminada"));

            var conFallos = new ResultMessage();
            conFallos.AddError(true);
            conFallos.AddError(false);
            conFallos.AddError(true);
            Assert.True(conFallos.HasErrors());
            conFallos.AddError("Falta el NIF");
            Assert.True(conFallos.HasErrors());
            // Only the three boolean results are counted here, and two of them are true, giving
            // "2/3". The text error added above does not appear in this message.
            Assert.Equal($"Se han encontrado error durante el proceso.{Environment.NewLine}2/3 realizados correctamente", conFallos.BuildMessage());

            // With Results set to null, the message lists only the text errors. Each one gets the
            // prefix "ERROR: " and ends with a newline.
            var soloTextos = new ResultMessage { Results = null };
            soloTextos.AddError("Falta el NIF");
            soloTextos.AddError("Fecha no válida");
            Assert.True(soloTextos.HasErrors());
            Assert.Equal($"ERROR: Falta el NIF{Environment.NewLine}ERROR: Fecha no válida{Environment.NewLine}", soloTextos.BuildMessage());
            // A ResultMessage with nothing added builds an empty string rather than the success
            // text.
            Assert.Equal(string.Empty, new ResultMessage().BuildMessage());
        }

        [Fact]
        public async Task AvisaCuandoTerminaLaTarea()
        {
            var tarea = new TaskCompletionSource<int>();
            var aviso = new TaskCompletionSource<int>();
            var vigilante = new WatchTaskAsync<int>(tarea.Task);
            vigilante.OnTaskCompleted += (resultado, e) => aviso.TrySetResult(resultado);

            tarea.SetResult(42);

            // The 10-second delay limits the wait, so a missed event fails the test instead of
            // hanging it.
            Assert.Same(aviso.Task, await Task.WhenAny(aviso.Task, Task.Delay(TimeSpan.FromSeconds(10))));
            Assert.Equal(42, aviso.Task.Result);
        }

        // Guarda los avisos pendientes, como la cola de mensajes de una interfaz de usuario
        private class ColaDeAvisos : SynchronizationContext
        {
            public readonly Queue<Action> Pendientes = new Queue<Action>();

            public override void Post(SendOrPostCallback d, object state)
            {
                Pendientes.Enqueue(() => d(state));
            }
        }

        [Fact]
        public void AvisaAunqueLaTareaYaHayaTerminadoOHayaFallado()
        {
            var anterior = SynchronizationContext.Current;
            var cola = new ColaDeAvisos();
            SynchronizationContext.SetSynchronizationContext(cola);
            try
            {
                var fallida = new TaskCompletionSource<int>();
                fallida.SetException(new InvalidOperationException());
                var avisos = new List<int>();
                // The event is subscribed after the task has already finished, and the test still
                // expects a notification.
                new WatchTaskAsync<int>(Task.FromResult(7)).OnTaskCompleted += (resultado, e) => avisos.Add(resultado);
                new WatchTaskAsync<int>(fallida.Task).OnTaskCompleted += (resultado, e) => avisos.Add(resultado);

                // Running the queued callbacks here delivers both notifications on the test
                // thread. The faulted task is expected to report 0, the default for int.
                while (cola.Pendientes.Count > 0)
                {
                    cola.Pendientes.Dequeue()();
                }

                Assert.Equal(new[] { 7, 0 }, avisos);
            }
            finally
            {
                // Restoring the context keeps the queueing context from affecting later code on
                // this thread.
                SynchronizationContext.SetSynchronizationContext(anterior);
            }
        }
    }
}
