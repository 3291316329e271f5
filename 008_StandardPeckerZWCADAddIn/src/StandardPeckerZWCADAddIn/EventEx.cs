/*
 * Subscribes a handler to ZWCAD system variable changes; removing it before adding keeps a single
 * subscription however often AddEvent runs.
 */
using ZwSoft.ZwCAD.ApplicationServices;

namespace StandardPeckerZWCADAddIn;

public static class EventEx
{
    public static void AddEvent()
    {
        // 移除可能已存在的事件订阅
        Application.SystemVariableChanged -= Current_ZwCADSysVariableEvent;
        // 添加新的事件订阅
        Application.SystemVariableChanged += Current_ZwCADSysVariableEvent;
    }

    private static void Current_ZwCADSysVariableEvent(object sender, SystemVariableChangedEventArgs e)
    {
    }
}
