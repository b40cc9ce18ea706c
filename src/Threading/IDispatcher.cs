using System;

namespace Ralrolio.Core.Infraestructure.Utils.Threading
{
    public interface IDispatcher
    {
        /// <summary>
        /// Invoca a un método de forma sincrona
        /// </summary>
        /// <param name="callback">Función a invocar</param>
        void Invoke(Action callback);

        /// <summary>
        /// Invoca a un método de forma sincrona
        /// </summary>
        /// <param name="callback">Función a invocar</param>
        /// <typeparam name="TResult">Tipo de datos de retorno de la
        /// función callback</typeparam>
        TResult Invoke<TResult>(Func<TResult> callback);

        bool ExistSystemWindowsApplicationCurrent();
    }
}
