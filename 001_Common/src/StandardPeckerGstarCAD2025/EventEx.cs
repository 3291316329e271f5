/*
 * Hooks a handler to the host's SystemVariableChanged event; the handler body is empty.
 */
using Gssoft.Gscad.ApplicationServices;

namespace StandardPeckerGstarCAD2025
{
    public static class EventEx
    {
        public static void AddEvent()
        {
            //注册系统变量修改事件
            Application.SystemVariableChanged -= OnSysChanged;
            // Removing the handler first keeps a single subscription even if AddEvent runs
            // repeatedly.
            Application.SystemVariableChanged += OnSysChanged;
        }

        static void OnSysChanged(object sender, SystemVariableChangedEventArgs e)
        {
        }
    }
}
