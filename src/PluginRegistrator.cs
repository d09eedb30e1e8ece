/*
 * Registers a single InventorRetriever as the IDocumentRetreiver service when the plugin class is
 * constructed with a service registry.
 */
using Finkit.ManicTime.Shared.Plugins;
using ManicTime.Client.Tracker.EventTracking.Publishers.ApplicationTracking;

namespace Plugins.AutoDeskInventor
{
    [Plugin]
    public class PluginRegistrator
    {
        public PluginRegistrator(IServiceRegistry serviceRegistry)
        {
            serviceRegistry.RegisterInstance<IDocumentRetreiver>(new InventorRetriever());
        }
    }
}
