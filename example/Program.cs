#:project ../src/Plugins.AutoDeskInventor.csproj
using System;
using System.Reflection;
using Finkit.ManicTime.Shared.Plugins;
using ManicTime.Client.Tracker.EventTracking.Publishers.ApplicationTracking;

var registry = new ServiceRegistry();
// Each plugin type needs a constructor taking the registry, because constructing it is what
// registers its services.
foreach (var type in Assembly.Load("Plugins.AutoDeskInventor").GetTypes())
    if (type.IsDefined(typeof(PluginAttribute)))
        Activator.CreateInstance(type, registry);
var retriever = registry.Resolve<IDocumentRetreiver>();
Inventor.Application.ActiveDocumentPath = args.Length > 1 ? args[1] : "";
try
{
    // Without a first argument this throws, and the catch below prints the message.
    var document = retriever.GetDocument(new ApplicationInfo { ProcessName = args[0] });
    Console.WriteLine(document == null ? "no document" : $"{document.Title}\n{document.FileName}\n{document.FilePath}");
}
catch (Exception e)
{
    Console.WriteLine(e.Message);
}
