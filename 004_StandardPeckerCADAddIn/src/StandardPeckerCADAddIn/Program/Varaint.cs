/*
 * Static holders for a prefix list and a client id, readable anywhere but assignable only inside
 * this assembly; both stay null until some code sets them.
 */
using System.Collections.Generic;

namespace StandardPeckerCADAddIn.Program
{
    public static class Varaint
    {
        private static IList<string> startPreFix;
        private static string clientId;
        /// <summary>
        /// 规程号前缀.
        /// </summary>
        public static IList<string> StartPreFix
        {
            get { return startPreFix; }
            internal set { startPreFix = value; }
        }

        public static string ClientId
        {
            get { return clientId; }
            internal set { clientId = value; }
        }
    }
}
