// Stand-in for the tracker host's plugin SDK.
using System;
using System.Collections.Generic;
using ManicTime.Client.Tracker.EventTracking.Publishers.ApplicationTracking;

namespace Finkit.ManicTime.Shared.Plugins
{
    public class PluginAttribute : Attribute
    {
    }

    public interface IServiceRegistry
    {
        void RegisterInstance<T>(T instance);
    }

    public class ServiceRegistry : IServiceRegistry
    {
        readonly Dictionary<Type, object> instances = new Dictionary<Type, object>();

        public void RegisterInstance<T>(T instance)
        {
            instances[typeof(T)] = instance;
        }

        public T Resolve<T>()
        {
            return (T)instances[typeof(T)];
        }
    }
}

namespace ManicTime.Client.Tracker.EventTracking.Publishers.ApplicationTracking
{
    public class ApplicationInfo
    {
        public string ProcessName { get; set; }
    }

    public class DocumentInfo
    {
        public string FilePath { get; set; }
        public string FileName { get; set; }
        public string Title { get; set; }
    }

    public interface IDocumentRetreiver
    {
        DocumentInfo GetDocument(ApplicationInfo application);
    }
}

namespace ManicTime.Client.Tracker.Win.EventTracking.Publishers.ApplicationTracking.Handlers.DocumentTracking
{
    public enum DocumentCacheOption
    {
        PerProcess
    }

    public class DocumentRetreiverAttribute : Attribute
    {
        public DocumentCacheOption DocumentCacheOption { get; set; }
    }

    public abstract class DocumentRetreiverBase : IDocumentRetreiver
    {
        public DocumentInfo GetDocument(ApplicationInfo application)
        {
            return CheckForProcess(application) ? GetDocumentInfo() : null;
        }

        protected abstract bool CheckForProcess(ApplicationInfo application);

        protected abstract DocumentInfo GetDocumentInfo();
    }
}

namespace Finkit.ManicTime.Common.Win32.COM
{
    public static class ReflectionTypeUtility
    {
        public static object CreateType(string progId, string server, object[] args)
        {
            return Activator.CreateInstance(Type.GetType(progId, true), args);
        }
    }
}
