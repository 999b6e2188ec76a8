/*
 * Internal struct holding an id, name, relative path, comment and modification time, and an
 * internal enum of database change kinds.
 */
using System;
namespace Evdania.Viewer.Core
{
    struct ProjEinstellgDateiStruct
    {
        public Int32 Id;
        public String Name;
        public String RelDateipfad;
        public String Kommentar;
        public DateTime LastModified;
    }

    enum ETypDBChange
    {
        Undefined,
        Insert,
        Update,
        Delete
    }

}
