// Stand-in for ADOX.Catalog of the ADOX COM interop assembly: creating a database needs the Access database engine (Windows only).
using System;

namespace ADOX
{
    public class Catalog
    {
        public Tables Tables { get; } = new Tables();

        /// <summary>
        /// Creates the database that the connection string names; here no Access database engine is available.
        /// </summary>
        public object Create(string ConnectString)
        {
            throw new PlatformNotSupportedException("ADOX: creating an Access database needs the Access database engine (Windows).");
        }
    }
}
