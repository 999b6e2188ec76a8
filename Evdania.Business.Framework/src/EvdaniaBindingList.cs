using System;
using System.Collections.Generic;


namespace Evdania.Business.Framework
{
    /// <summary>
    /// Verbesserte Bindung-Liste
    /// </summary>
    /// <typeparam name="T">Typ der zu verwendenden Elemente</typeparam>
    public class EvdaniaBindingList<T> : EvdaniaBindingListBase<T> where T : IBusinessEntity
    {
        /// <summary>
        /// diese Liste soll eine statische Filterung durchführen
        /// </summary>
        /// <param name="func">Filterfunktion</param>
        public void ApplyStaticFilter(Func<T,bool> func)
        {
            // The flag tells RemoveItem that elements are only hidden and must not be deleted from
            // the system.
            this.applyStaticFilter = true;
            // Counting down keeps the remaining indexes valid while removing.
            for (int i = this.OriginalList.Count - 1; i >= 0; i--)
                if (!func(this.OriginalList[i]))
                    this.OriginalList.Remove(this.OriginalList[i]);
            // The bound list is filtered too, otherwise it would still show removed elements.
            for (int i = this.Count - 1; i >= 0; i--)
                if (!func(this[i]))
                    this.Remove(this[i]);
            this.applyStaticFilter = false;
        }
        private bool applyStaticFilter = false;
        /// <summary>
        /// Konstruktor: Eine Liste wird auf Basis einer anderen Liste erzeugt.
        /// </summary>
        /// <param name="l">Liste aus der die Daten übernommen werden</param>
        /// <param name="sys">Systemklasse (nicht funktional von Relevanz)</param>
        public EvdaniaBindingList(IList<T> l, EvdaniaSystem sys) : base(l, sys)
        {

        }
        /// <summary>
        /// Konstruktor einer neuen Liste
        /// </summary>
        /// <param name="l">Liste aus der die Daten übernommen werden</param>
        /// <param name="initializerFunc">eine Funktion, die für jedes einzufügende Neuelement aufgerufen wird</param>
        /// <param name="sys">Systemklasse</param>
        public EvdaniaBindingList(IList<T> l, Func<T, bool> initializerFunc, EvdaniaSystem sys) : base(l, sys)
        {
            this.intializerFunc = initializerFunc;
        }

        /// <summary>
        /// delegat zur Verarbeitung des Löschens
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="index">Position</param>
        /// <param name="cancel">Soll die Löschung nicht ausgeführt werden?</param>
        public delegate void RemovingItemHandler(object obj, int index, ref bool cancel);
        /// <summary>
        /// Handler, der vor dem Löschen eines Elements aufgerufen wird.
        /// </summary>
        public RemovingItemHandler RemovingItem;
        /// <summary>
        /// Verweis auf eine Funktion, die beim initialisieren übernommen wird.
        /// </summary>
        protected Func<T, bool> intializerFunc;
        /// <summary>
        /// Einfügen
        /// </summary>
        /// <param name="index">Position</param>
        /// <param name="item">Elemen</param>
        protected override void InsertItem(int index, T item)
        {
            // The initializer runs before insertion; its return value is ignored.
            if (intializerFunc != null)
                intializerFunc(item);
            base.InsertItem(index, item);
        }

        /// <summary>
        /// Löschen eines Elements
        /// </summary>
        /// <param name="index">Position</param>
        protected override void RemoveItem(int index)
        {
            bool abbrechen = false;
            // The element is fetched before the handler runs, because the handler may change the
            // list.
            T entity = (T)this.Items[index];
            if (RemovingItem != null)
                this.RemovingItem(this, index, ref abbrechen);
            if (abbrechen)
                return;
            if(!applyStaticFilter) // bei statischen Filtern sollte niemals gelöscht werden (OriginalList wird gefiltert)
                system.Delete(entity as BusinessEntity,this);
            // Removing from the system may already have taken the element out of this list; the
            // count and identity check prevents removing a second element.
            if (this.Items.Count > index && ReferenceEquals(this.Items[index], entity))
                base.RemoveItem(index);
        }

        /// <summary>
        /// hinzufügen eines hulen elementes und festlegung des Systemobjektes
        /// </summary>
        /// <returns></returns>
        protected override object AddNewCore()
        {
            object r = base.AddNewCore();
            
            // Only new elements without a system are attached and registered, so an element is
            // never added twice.
            if ((r as BusinessEntity).EvdaniaSystem == null)
            {
                (r as BusinessEntity).EvdaniaSystem = this.system;
                this.system.Add(r as BusinessEntity);
            }
            return r;
        }
    }

}
