using System;
using System.Collections.Generic;

namespace Ralrolio.Core.Infraestructure.Utils
{
    public class CustomSort : IComparer<string>
    {
        //Retornamos -1 si s1 es menor que s2
        //Retornamos 1 si s1 es mayo que s2
        //Retornamos 0 si son iguales.        
        public int Compare(string s1, string s2)
        {
            //Si los dos son número comparamos y retornamos
            if (s1.IsNumeric() && s2.IsNumeric())
            {
                if (Convert.ToInt32(s1) > Convert.ToInt32(s2)) return 1;
                if (Convert.ToInt32(s1) < Convert.ToInt32(s2)) return -1;
                if (Convert.ToInt32(s1) == Convert.ToInt32(s2)) return 0;
            }
            //Si s1 es número, lo ponemos primero
            if (s1.IsNumeric() && s2.IsNumeric() == false)
                return -1;
            //Si s2 es número, lo ponemos primero
            if (!s1.IsNumeric() && s2.IsNumeric())
                return 1;
            //Comparamos como string
            return string.Compare(s1, s2, true);
        }
    }
}
