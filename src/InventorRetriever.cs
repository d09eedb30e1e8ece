/*
 * Reports the file open in Inventor as document info for tracking. A process qualifies only by its
 * name, and retrieval then gets an Inventor.Application object through ReflectionTypeUtility,
 * reads its active document's full file name with late-bound property calls, and builds the result
 * from that path. The COM objects taken on the way are released whether the calls succeed or
 * throw.
 */
using Finkit.ManicTime.Common.Win32.COM;
using ManicTime.Client.Tracker.EventTracking.Publishers.ApplicationTracking;
using ManicTime.Client.Tracker.Win.EventTracking.Publishers.ApplicationTracking.Handlers.DocumentTracking;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Plugins.AutoDeskInventor
{
    [DocumentRetreiver(DocumentCacheOption = DocumentCacheOption.PerProcess)]
    public class InventorRetriever : DocumentRetreiverBase
    {
        private const uint RpcServerCallRetryLater = 2147549450u;

        readonly Dictionary<string, DocumentInfo> documentCache = new Dictionary<string, DocumentInfo>();

        protected override bool CheckForProcess(ApplicationInfo application)
        {
            // The match ignores case, so "INVENTOR" passes, but it is an exact match, so a name
            // such as "Inventor.exe" does not.
            return application.ProcessName.Equals("Inventor", StringComparison.OrdinalIgnoreCase);
        }

        protected override DocumentInfo GetDocumentInfo()
        {
            object application = null;
            object activeDocument = null;

            try
            {
                application = ReflectionTypeUtility.CreateType("Inventor.Application", null, null);
                // InvokeMember with GetProperty reads COM properties by name at run time, so no
                // compile-time Inventor types are referenced.
                activeDocument = application.GetType().InvokeMember("ActiveDocument", System.Reflection.BindingFlags.GetProperty, null, application, null);
                // If the property returns null, the cast yields null, which the next check
                // handles.
                string filePath = (string)activeDocument.GetType().InvokeMember("FullFileName", System.Reflection.BindingFlags.GetProperty, null, activeDocument, null);

                // A null, empty or whitespace path gives null, so no document is reported.
                if (string.IsNullOrWhiteSpace(filePath))
                    return null;

                // FileName is the last path segment, for example "C:\Parts\bracket.ipt" gives
                // "bracket.ipt", and Title is always the same fixed text.
                return new DocumentInfo
                {
                    FilePath = filePath,
                    FileName = System.IO.Path.GetFileName(filePath),
                    Title = "Inventor document"
                };
            }
            finally
            {
                // Each object stays null if obtaining it threw, so its guard skips the release.
                if (activeDocument != null)
                    Marshal.ReleaseComObject(activeDocument);
                // The application is released after the document, the reverse of the order they
                // were obtained in.
                if (application != null)
                    Marshal.ReleaseComObject(application);
            }
        }
    }
}
