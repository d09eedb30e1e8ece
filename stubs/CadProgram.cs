// Stand-in for the CAD program's automation object, created under its ProgID.
namespace Inventor
{
    public class Application
    {
        public static string ActiveDocumentPath { get; set; } = "";

        public Document ActiveDocument => new Document { FullFileName = ActiveDocumentPath };
    }

    public class Document
    {
        public string FullFileName { get; set; }
    }
}
