using Evdania.Extran.Database;

namespace Evdania.Business.Framework
{
    /// <summary>
    /// Objekte, die aus einer Datenbank gelesen werden.
    /// </summary>
    public abstract class DatabaseEntity : BaseEntity
    {


        /// <summary>
        /// Id, falls gültig.
        /// </summary>
        /// Diese Property muss anstelle von Id für die Datenbanken genutzt werden.

        [ResultOutput("int")]
        [DBModel("int")]
        public override int Id
        {
            get => id;
            set => id = value;
        }

        /// <summary>
        /// -1 marks an entity without an id yet; CheckId replaces it.
        /// </summary>
        private int id = -1;

        /// <summary>
        /// Temporary ids are negative and count down from -3, so they never collide with positive
        /// database ids or the -1 marker.
        /// </summary>
        private static int nextId = -2;

        private static int GetNextId()
        {
            // Interlocked keeps parallel callers from decrementing the counter at the same time;
            // the value is reread afterwards, so two callers can still get the same id.
            System.Threading.Interlocked.Decrement(ref nextId);
            return nextId;
        }

        /// <summary>
        /// legt die neue Id fest.
        /// </summary>
        public static int NextDBId
        {
            // Returns the last id given out, not the next one.
            get => nextId;
            set => nextId = value;
        }
        /// <summary>
        /// überprüft die Id und setzt sie ggf. auf einen gültigen Wert
        /// </summary>
        protected override void CheckId()
        {
            if(id == -1)
                id = GetNextId();
        }
        /// <summary>
        /// füllt die Inhalte der Entität aus einer DB
        /// </summary>
        /// <param name="db">die Datenbank</param>
        public virtual void FillFromDB(DirectDatabase db)
        {
        }

    }
}
