/*
 * Holds report options: a flag that starts false and a list of TypDiagrammausgabe entries that
 * starts empty.
 */
using System.Collections.Generic;
using Evdania.Viewer.Core.Report;

namespace Evdania.Viewer.Core
{
    public class ReportEinstellung
    {
        public bool mitEigenerGLDef;
        public List<TypDiagrammausgabe> listNachtrSelectedGLs;

        public ReportEinstellung()
        {
            this.mitEigenerGLDef = false;
            this.listNachtrSelectedGLs = new List<TypDiagrammausgabe>();
        }
    }
}
