using System;
using System.Collections.Generic;
using Finkit.ManicTime.Shared.Plugins;
using ManicTime.Client.Tracker.EventTracking.Publishers.ApplicationTracking;
using Xunit;

namespace Plugins.AutoDeskInventor.Tests
{
    public class PluginTests
    {
        static IDocumentRetreiver Register()
        {
            var registry = new ServiceRegistry();
            new PluginRegistrator(registry);
            return registry.Resolve<IDocumentRetreiver>();
        }

        [Fact]
        public void OtherProcessHasNoDocument()
        {
            // A process the plugin does not handle yields null.
            Assert.Null(Register().GetDocument(new ApplicationInfo { ProcessName = "notepad" }));
        }

        [Fact]
        public void CadProcessReachesComRelease()
        {
            var thrown = new List<Exception>();
            // This sees every exception, even ones caught later, so the count below catches
            // failures the final one would hide.
            AppDomain.CurrentDomain.FirstChanceException += (sender, e) => thrown.Add(e.Exception);
            Inventor.Application.ActiveDocumentPath = "/parts/bracket.ipt";
            Assert.Throws<PlatformNotSupportedException>(() => Register().GetDocument(new ApplicationInfo { ProcessName = "INVENTOR" }));
            // The release hides any earlier failure.
            Assert.Single(thrown);
        }
    }
}
