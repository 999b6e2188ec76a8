// Stand-in for ComponentOne C1Document (C1.Win.C1Document): the base of documents that a FlexViewer shows.
using System.ComponentModel;

namespace C1.Win.C1Document
{
    public class C1DocumentSource : Component
    {
        public string DocumentName { get; set; }
    }
}
