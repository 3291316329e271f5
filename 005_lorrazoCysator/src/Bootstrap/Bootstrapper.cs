/*
 * Bootstrapper has a static Initialize method and a public constructor, both with empty bodies.
 */
using System.Windows.Forms;

namespace Bootstrap
{
    internal class Bootstrapper
    {
        internal static void Initialize()
        {
        }
        public Bootstrapper()
        {
        }
    }
}
