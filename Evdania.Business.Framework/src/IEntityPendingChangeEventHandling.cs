using System.Linq;

namespace Evdania.Business.Framework
{
    /// <summary>
    /// Das Interface beschreibt, wie die Method aufgebaut ist, die im ChangeTracker registriert wird und das Event Commited behandelt.
    /// </summary>
    public interface IEntityPendingChangeEventHandling
    {
        /// <summary>
        /// Quasi die RegisterClass Methode.
        /// </summary>
        /// <param name="sender">Our EntityClass that want to get registered as "locked".</param>
        void AddEntityChangePending(object sender, BusinessEntity entity);

        /// <summary>
        /// Die Methode, die im ChangeTracker.Commited ausgeführt wird. Statt einem Event wird sie explizit aufgerufen für unsere Entities.
        /// </summary>
        /// <param name="sender">Our EntityClass that want to delete from "locking".</param>
        void RemoveEntityChangePending(object sender, BusinessEntity entity);
    }
}
