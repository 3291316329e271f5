// Stand-in for the GstarCAD/AutoCAD/ZWCAD host program (the part of the CAD application a plug-in sees):
//   <host exe> <plugin.dll> <drawing.txt>
// Loads the plug-in, calls its IExtensionApplication.Initialize, opens the drawing, then reads command names at a
// "Command: " prompt and runs the matching [CommandMethod] (case-insensitive) until "quit" or end of input.
// Commands run on the STA UI thread, whose WinForms message loop keeps modeless windows alive; stdin is read on a
// background thread.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

internal static class Program
{
    [STAThread]
    private static int Main(string[] args)
    {
        if (args.Length < 2)
        {
            Console.Error.WriteLine("usage: <host exe> <plugin.dll> <drawing.txt>");
            return 2;
        }
        var self = typeof(Program).Assembly;
        string pluginDir = Path.GetDirectoryName(Path.GetFullPath(args[0]));
        AppDomain.CurrentDomain.AssemblyResolve += (s, e) =>
        {
            var name = new AssemblyName(e.Name).Name;
            if (name == self.GetName().Name) return self;
            var file = new[] { ".dll", ".exe" }.Select(x => Path.Combine(pluginDir, name + x)).FirstOrDefault(File.Exists);
            return file == null ? null : Assembly.LoadFrom(file);
        };
        System.Windows.Forms.Application.EnableVisualStyles();
        var plugin = Assembly.LoadFrom(Path.GetFullPath(args[0]));
        Type[] types;
        try { types = plugin.GetTypes(); }
        catch (ReflectionTypeLoadException ex) { types = ex.Types.Where(t => t != null).ToArray(); }

        var commands = new Dictionary<string, MethodInfo>(StringComparer.OrdinalIgnoreCase);
        foreach (var m in types.SelectMany(t => t.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance)))
            foreach (CommandMethodAttribute a in m.GetCustomAttributes(typeof(CommandMethodAttribute), false))
                commands[a.GlobalName] = m;

        CoreApp.DocumentManager.Open(args[1]);
        foreach (var t in types.Where(t => typeof(IExtensionApplication).IsAssignableFrom(t) && !t.IsAbstract && !t.IsInterface))
        {
            Console.WriteLine($"Loading {t.FullName}.Initialize ...");
            try { ((IExtensionApplication)Activator.CreateInstance(t)).Initialize(); }
            catch (System.Exception ex) { Console.WriteLine($"Initialize failed: {ex}"); }
        }
        Console.WriteLine($"Drawing {CoreApp.DocumentManager.MdiActiveDocument.Name} opened; commands: {string.Join(", ", commands.Keys)}");

        var ui = new Control();
        ui.CreateControl();
        var handle = ui.Handle;
        var reader = new Thread(() =>
        {
            while (true)
            {
                Console.Write("Command: ");
                var line = Console.ReadLine();
                if (line == null || line.Trim().Equals("quit", StringComparison.OrdinalIgnoreCase)) break;
                line = line.Trim();
                if (line.Length == 0) continue;
                ui.Invoke(new Action(() => Run(commands, line)));
            }
            ui.BeginInvoke(new Action(System.Windows.Forms.Application.ExitThread));
        }) { IsBackground = true };
        reader.Start();
        System.Windows.Forms.Application.Run();
        Console.WriteLine("Bye.");
        return 0;
    }

    private static readonly Dictionary<Type, object> instances = new Dictionary<Type, object>();

    private static void Run(Dictionary<string, MethodInfo> commands, string name)
    {
        if (!commands.TryGetValue(name, out var m))
        {
            Console.WriteLine($"Unknown command \"{name}\".");
            return;
        }
        try
        {
            object target = null;
            if (!m.IsStatic && !instances.TryGetValue(m.DeclaringType, out target))
                instances[m.DeclaringType] = target = Activator.CreateInstance(m.DeclaringType);
            m.Invoke(target, null);
        }
        catch (TargetInvocationException ex)
        {
            Console.WriteLine($"{name} failed: {ex.InnerException}");
        }
    }
}
