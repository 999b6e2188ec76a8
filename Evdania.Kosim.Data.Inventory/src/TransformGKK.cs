/*
 * Turns the stored positions of system elements into screen positions in one of three ways. The
 * first TransformWithoutGKK overload adds the elements of each listed type to a Systemlogik, lets
 * CheckZiel compute a tree layout, then looks up each element's type through KosimSystem and
 * passes its computed position to that type's TransformKoordinates. The second overload works
 * layer by layer: the caller passes the current layer as TransformStruct entries and gets the next
 * layer back, while the oldElements list it keeps across calls stops ids from being placed twice.
 * TransformWithGKK collects the smallest and largest GKK values of the listed types and has each
 * of those types scale and shift its values by one common factor.
 */
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using Evdania.Kosim.Data.Database;

namespace Evdania.Kosim.Data.Inventory
{
    /// <summary>
    /// Has only static members, so it keeps no state between calls; in the layered overload, the
    /// caller carries the state from one layer to the next in oldElements.
    /// </summary>
    public class TransformGKK
    {
        #region const
        /// <summary>
        /// Element size in screen units, passed to every TransformKoordinates call and used to size
        /// the scaled drawing area.
        /// </summary>
        const int objectsize = 120;
        #endregion

        #region Functions
        /// <summary>
        /// Computes the tree layout and writes each element's position back through its type's
        /// TransformKoordinates; direction stays 0 unless Verzweigung changes it.
        /// </summary>
        public static void TransformWithoutGKK(ref InventoryManager manager,PositionKind richtung)
        {
            // Da verschiedene Systemelements verschiedene IDs besitzen, jedoch untereinander dadurch verbunden sind
            Systemlogik logik = new Systemlogik(richtung);
            // Aussengebiet elements are part of the layout but have no case in the switch below,
            // so their coordinates are not written back here.
            logik.Systemelemente.AddRange(Aussengebiet.SystemelementeWithIDZiel(ref manager));
            // CheckZiel links elements only by matching idZiel and idZiel2 against id within this
            // one list, so a target is found only if its type is also added here.
            logik.Systemelemente.AddRange(Einleitstelle.SystemelementeWithIDZiel(ref manager));
            logik.Systemelemente.AddRange(Einzeleinleiter.SystemelementeWithIDZiel(ref manager));
            logik.Systemelemente.AddRange(Flaeche.SystemelementeWithIDZiel(ref manager));
            logik.Systemelemente.AddRange(Gebiet.SystemelementeWithIDZiel(ref manager));
            logik.Systemelemente.AddRange(Klaeranlage.SystemelementeWithIDZiel(ref manager));
            logik.Systemelemente.AddRange(Knoten.SystemelementeWithIDZiel(ref manager));
            logik.Systemelemente.AddRange(Mischwasserbauwerk.SystemelementeWithIDZiel(ref manager));
            logik.Systemelemente.AddRange(Mulde.SystemelementeWithIDZiel(ref manager));
            logik.Systemelemente.AddRange(Pumpe.SystemelementeWithIDZiel(ref manager));
            logik.Systemelemente.AddRange(Regenrueckhaltebecken.SystemelementeWithIDZiel(ref manager));
            logik.Systemelemente.AddRange(Regenwasserbehandlung.SystemelementeWithIDZiel(ref manager));
            logik.Systemelemente.AddRange(Regenwassernutzung.SystemelementeWithIDZiel(ref manager));
            logik.Systemelemente.AddRange(Rigole.SystemelementeWithIDZiel(ref manager));
            logik.Systemelemente.AddRange(Schacht.SystemelementeWithIDZiel(ref manager));
            logik.Systemelemente.AddRange(Transport.SystemelementeWithIDZiel(ref manager));
            logik.Systemelemente.AddRange(Verzweigung.SystemelementeWithIDZiel(ref manager));
            // Positions exist only after CheckZiel, so it must run before the loop reads s.loc.
            logik.CheckZiel();

            // Starts at 0 and changes only through the Verzweigung call, which takes it by ref;
            // every other TransformKoordinates call gets the value as it stands at that point.
            int direction = 0;
            // Holds the current element's level from the layout and is passed on to
            // TransformKoordinates.
            int level = 0;
            int Oid;
            // Ends as the highest ebeneSystemelement among the elements; -1 would mean no element
            // was visited.
            int zounashenelementebene = -1;
            // The start value (10,10) is replaced by s.loc on every iteration before any call
            // reads it.
            PointF loc = new PointF(10,10);
            // CheckZiel has sorted Systemelemente by level in ascending order, so elements are
            // handed over from level 0 upward; within one level the order is not fixed.
            foreach(Systemelement s in logik.Systemelemente)
            {
                // Oid is set again from s.id on every iteration, so the id that a
                // TransformKoordinates call returns into Oid is replaced before the next call uses
                // Oid.
                Oid = s.id;
                level = s.ebeneSystemelement;
                if (zounashenelementebene < s.ebeneSystemelement)
                    zounashenelementebene = s.ebeneSystemelement;

                // PointF is a struct, so loc is a copy and a change made to it through ref does
                // not reach s.loc.
                loc = s.loc;

                // Transport has no case either; every type without a case keeps its current
                // coordinates.
                switch ((KosimObjekt.Objekttyp)KosimSystem.Get(ref manager, Oid).typk)
                {
                    case KosimObjekt.Objekttyp.EINLEITSTELLE:
                        // Each case passes the layout position in loc, the element's level, the
                        // current direction, objectsize (120) and the chosen richtung.
                        Oid = Einleitstelle.TransformKoordinates(ref manager, Oid, ref loc, level, direction, objectsize, richtung);
                        break;
                    case KosimObjekt.Objekttyp.EINZELEINLEITER:
                        Oid = Einzeleinleiter.TransformKoordinates(ref manager, Oid, ref loc, level, direction, objectsize, richtung);
                        break;
                    case KosimObjekt.Objekttyp.FLAECHE:
                        Oid = Flaeche.TransformKoordinates(ref manager, Oid, ref loc, level, direction, objectsize, richtung);
                        break;
                    case KosimObjekt.Objekttyp.GEBIET:
                        Oid = Gebiet.TransformKoordinates(ref manager, Oid, ref loc, level, direction, objectsize, richtung);
                        break;
                    case KosimObjekt.Objekttyp.KLAERANLAGE:
                        Oid = Klaeranlage.TransformKoordinates(ref manager, Oid, ref loc, level, direction, objectsize, richtung);
                        break;
                    case KosimObjekt.Objekttyp.KNOTEN:
                        Oid = Knoten.TransformKoordinates(ref manager, Oid, ref loc, level, direction, objectsize, richtung);
                        break;
                    case KosimObjekt.Objekttyp.MISCHWASSERBAUWERK:
                        Oid = Mischwasserbauwerk.TransformKoordinates(ref manager, Oid, ref loc, level, direction, objectsize, richtung);
                        break;
                    case KosimObjekt.Objekttyp.MULDE:
                        Oid = Mulde.TransformKoordinates(ref manager, Oid, ref loc, level, direction, objectsize, richtung);
                        break;
                    case KosimObjekt.Objekttyp.PUMPE:
                        Oid = Pumpe.TransformKoordinates(ref manager, Oid, ref loc, level, direction, objectsize, richtung);
                        break;
                    case KosimObjekt.Objekttyp.REGENRUECKHALTEBECKEN:
                        Oid = Regenrueckhaltebecken.TransformKoordinates(ref manager, Oid, ref loc, level, direction, objectsize, richtung);
                        break;
                    case KosimObjekt.Objekttyp.REGENWASSERBEHANDLUNG:
                        Oid = Regenwasserbehandlung.TransformKoordinates(ref manager, Oid, ref loc, level, direction, objectsize, richtung);
                        break;
                    case KosimObjekt.Objekttyp.REGENWASSERNUTZUNG:
                        Oid = Regenwassernutzung.TransformKoordinates(ref manager, Oid, ref loc, level, direction, objectsize, richtung);
                        break;
                    case KosimObjekt.Objekttyp.RIGOLE:
                        Oid = Rigole.TransformKoordinates(ref manager, Oid, ref loc, level, direction, objectsize, richtung);
                        break;
                    case KosimObjekt.Objekttyp.SCHACHT:
                        Oid = Schacht.TransformKoordinates(ref manager, Oid, ref loc, level, direction, objectsize, richtung);
                        break;
                    case KosimObjekt.Objekttyp.VERZWEIGUNG:
                        // Fresh for every branch element, so values left over from one branch
                        // never reach the next.
                        int direction2 = 0;
                        int level2 = 0;
                        // The second output starts from the same position as the first, the
                        // branch's own layout position.
                        PointF loc2 = loc;
                        // A branch has two outputs and gets its own overload with a second
                        // location; direction is passed by ref, so later elements use whatever
                        // value it leaves.
                        Verzweigung.TransformKoordinates(ref manager, Oid, ref direction2, ref level2, ref loc, ref loc2, level, ref direction, objectsize, richtung);
                        // Resetting Oid to 0 mirrors the layered overload, where 0 keeps an entry
                        // out of the next layer; here Oid is set again from s.id on the next
                        // iteration.
                        Oid = 0;
                        break;
                }
            }
        }

        /// <summary>
        /// Places one layer of elements and returns the next layer to process; oldElements collects
        /// ids already handled so they are not placed twice across calls.
        /// </summary>
        public static ArrayList TransformWithoutGKK(ref InventoryManager manager, ArrayList elements, ArrayList oldElements, ref int ebeneY, int ebeneX)
        {
            // Collects the next layer; each entry pairs an id returned by a TransformKoordinates
            // call with the location that call left behind.
            ArrayList newTransformels = new ArrayList();
            // Reused for every queued entry, but each Add stores a newly created TransformStruct
            // object, so the entries are separate objects.
            TransformStruct ts;

            // The foreach casts every entry to TransformStruct, so elements must hold only
            // TransformStruct objects or the loop throws InvalidCastException.
            foreach (TransformStruct t in elements)
            {
                // An id counts as handled once it reaches oldElements; because that happens at the
                // end of this block, a second entry with the same id later in elements is skipped
                // as well.
                if (CheckElements(t.id, oldElements) == false)
                {
                    // ebeneX counts the placed elements within this call and is used as their
                    // cross position; since it is passed by value, the caller's count does not
                    // change.
                    ebeneX++;
                    // Oid starts as the queued id and is replaced by the id that
                    // TransformKoordinates returns, which becomes the next entry in the queue.
                    int Oid = t.id;
                    // location starts at the position stored in the queue entry; a change made
                    // through ref becomes the start position of the queued follower.
                    PointF location = t.loc;
                    // Always lays out toward the bottom, no matter what direction the caller
                    // chose.
                    PositionKind richtung = PositionKind.Bottom;

                    // The type comes from KosimSystem.Get by id, not from the TransformStruct, and
                    // is cast to KosimObjekt.Objekttyp; a type without a case makes no call, and
                    // then Oid keeps t.id, so the same id is queued again for the next layer.
                    switch ((KosimObjekt.Objekttyp) KosimSystem.Get(ref manager, Oid).typk)
                    {
                        case KosimObjekt.Objekttyp.EINLEITSTELLE:
                            // ebeneY is the layer and ebeneX the running count in this call; both
                            // are passed on unchanged to the type's TransformKoordinates.
                            Oid = Einleitstelle.TransformKoordinates(ref manager, Oid, ref location, ebeneY, ebeneX, objectsize, richtung);
                            break;
                        case KosimObjekt.Objekttyp.EINZELEINLEITER:
                            Oid = Einzeleinleiter.TransformKoordinates(ref manager, Oid, ref location, ebeneY, ebeneX, objectsize, richtung);
                            break;
                        case KosimObjekt.Objekttyp.FLAECHE:
                            Oid = Flaeche.TransformKoordinates(ref manager, Oid, ref location, ebeneY, ebeneX, objectsize, richtung);
                            break;
                        case KosimObjekt.Objekttyp.GEBIET:
                            Oid = Gebiet.TransformKoordinates(ref manager, Oid, ref location, ebeneY, ebeneX, objectsize, richtung);
                            break;
                        case KosimObjekt.Objekttyp.KLAERANLAGE:
                            Oid = Klaeranlage.TransformKoordinates(ref manager, Oid, ref location, ebeneY, ebeneX, objectsize, richtung);
                            break;
                        case KosimObjekt.Objekttyp.KNOTEN:
                            Oid = Knoten.TransformKoordinates(ref manager, Oid, ref location, ebeneY, ebeneX, objectsize, richtung);
                            break;
                        case KosimObjekt.Objekttyp.MISCHWASSERBAUWERK:
                            Oid = Mischwasserbauwerk.TransformKoordinates(ref manager, Oid, ref location, ebeneY, ebeneX, objectsize, richtung);
                            break;
                        case KosimObjekt.Objekttyp.MULDE:
                            Oid = Mulde.TransformKoordinates(ref manager, Oid, ref location, ebeneY, ebeneX, objectsize, richtung);
                            break;
                        case KosimObjekt.Objekttyp.PUMPE:
                            Oid = Pumpe.TransformKoordinates(ref manager, Oid, ref location, ebeneY, ebeneX, objectsize, richtung);
                            break;
                        case KosimObjekt.Objekttyp.REGENRUECKHALTEBECKEN:
                            Oid = Regenrueckhaltebecken.TransformKoordinates(ref manager, Oid, ref location, ebeneY, ebeneX, objectsize, richtung);
                            break;
                        case KosimObjekt.Objekttyp.REGENWASSERBEHANDLUNG:
                            Oid = Regenwasserbehandlung.TransformKoordinates(ref manager, Oid, ref location, ebeneY, ebeneX, objectsize, richtung);
                            break;
                        case KosimObjekt.Objekttyp.REGENWASSERNUTZUNG:
                            Oid = Regenwassernutzung.TransformKoordinates(ref manager, Oid, ref location, ebeneY, ebeneX, objectsize, richtung);
                            break;
                        case KosimObjekt.Objekttyp.RIGOLE:
                            Oid = Rigole.TransformKoordinates(ref manager, Oid, ref location, ebeneY, ebeneX, objectsize, richtung);
                            break;
                        case KosimObjekt.Objekttyp.SCHACHT:
                            Oid = Schacht.TransformKoordinates(ref manager, Oid, ref location, ebeneY, ebeneX, objectsize, richtung);
                            break;
                        case KosimObjekt.Objekttyp.VERZWEIGUNG:
                            // Oid2 and ebeneX2 start at 0, so an output that the call does not
                            // fill stays 0 and is not queued.
                            int Oid2 = 0;
                            int ebeneX2 = 0;
                            // loc2 starts as a copy of location, so both outputs begin at the
                            // branch's position unless the call moves them.
                            PointF loc2 = location;

                            // Oid2 and ebeneX2 come back as the ids of the two outgoing elements,
                            // each starting from its own location; 0 means that output has no
                            // element.
                            Verzweigung.TransformKoordinates(ref manager, Oid, ref Oid2, ref ebeneX2, ref location, ref loc2, ebeneY, ref ebeneX, objectsize, richtung);

                            if (Oid2 != 0)
                            {
                                // The first output is queued with location, as that call left it.
                                ts = new TransformStruct(Oid2, location);
                                newTransformels.Add(ts);
                            }

                            if (ebeneX2 != 0)
                            {
                                // The second output is queued with its own location, loc2, so the
                                // two branches can grow apart.
                                ts = new TransformStruct(ebeneX2, loc2);
                                newTransformels.Add(ts);
                            }

                            // The branch's outputs are already queued above, so Oid is set to 0 to
                            // keep the branch itself from being queued by the common check below.
                            Oid = 0;
                            break;
                    }
                    // A returned 0 means there is no next element to queue.
                    if (Oid != 0)
                    {
                        ts = new TransformStruct(Oid, location);
                        newTransformels.Add(ts);
                    }
                    // The caller's oldElements list grows here, and a later call sees these ids,
                    // so an element reached again through another path in a later layer is not
                    // placed twice.
                    oldElements.Add(t.id);
                }
            }
            // Two elements in one layer can feed the same target, so the same id can be queued
            // twice; only the first entry is kept.
            newTransformels = BereinigeArrayList(newTransformels);
            return newTransformels;
        }

        /// <summary>
        /// Returns true when id is already in oldElements; the foreach unboxes each entry as int,
        /// so oldElements must hold only boxed ints.
        /// </summary>
        private static bool CheckElements(int id, ArrayList oldElements)
        {
            // A plain linear search, so each check costs time in proportion to the number of ids
            // already placed.
            foreach (int oldId in oldElements)
            {
                if (id == oldId)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Removes later entries with the same id, keeping the first one and its location; the list
        /// is modified in place.
        /// </summary>
        private static ArrayList BereinigeArrayList(ArrayList list)
        {
            // Lists with 0 or 1 entries cannot hold duplicates and are returned unchanged.
            if (list.Count > 1)
            {
                TransformStruct other;
                for (int i = 0; i < list.Count; i++)
		        {
                    if (list.Count > 1)
                    {
                        // Compares each later entry with entry i; e.g. ids [5, 7, 5, 5] drop index
                        // 2, the next 5 moves into index 2 and is dropped too, leaving [5, 7].
                        for (int j = (i + 1); j < list.Count; j++)
                        {
                            TransformStruct kept = (TransformStruct)list[i];
                            other = (TransformStruct)list[j];
                            if (kept.id == other.id)
                            {
                                list.RemoveAt(j);
                                // Steps j back because RemoveAt moves the next entry to index j.
                                j--;
                            }
                        }
                    }
		        }
            }

            // Returns the same list instance it was given, now without duplicates.
            return list;
        }

        /// <summary>
        /// Fits the map coordinates of all element types into a square of element count *
        /// objectsize, with the same scale on both axes.
        /// </summary>
        public static void TransformWithGKK(ref InventoryManager manager)
        {
            // Each list gets one value per type, sixteen in all, in the same type order.
            ArrayList listHoch = new ArrayList();
            ArrayList listRechts = new ArrayList();
            ArrayList listMaxHoch = new ArrayList();
            ArrayList listMaxRechts = new ArrayList();
            // With no elements this is 0, and so is the scale factor, which puts every element at
            // the origin.
            int maxEbene = KosimSystemScreen.GetElementCount(ref manager) * objectsize;

            // Each type gives its smallest Hoch value, or -1 when it has none, as the check
            // further down expects.
            listHoch.Add(Einleitstelle.GetMinGKKHoch(ref manager));
            listHoch.Add(Einzeleinleiter.GetMinGKKHoch(ref manager));
            listHoch.Add(Flaeche.GetMinGKKHoch(ref manager));
            listHoch.Add(Gebiet.GetMinGKKHoch(ref manager));
            listHoch.Add(Klaeranlage.GetMinGKKHoch(ref manager));
            listHoch.Add(Knoten.GetMinGKKHoch(ref manager));
            listHoch.Add(Mischwasserbauwerk.GetMinGKKHoch(ref manager));
            listHoch.Add(Mulde.GetMinGKKHoch(ref manager));
            listHoch.Add(Pumpe.GetMinGKKHoch(ref manager));
            listHoch.Add(Regenrueckhaltebecken.GetMinGKKHoch(ref manager));
            listHoch.Add(Regenwasserbehandlung.GetMinGKKHoch(ref manager));
            listHoch.Add(Regenwassernutzung.GetMinGKKHoch(ref manager));
            listHoch.Add(Rigole.GetMinGKKHoch(ref manager));
            listHoch.Add(Schacht.GetMinGKKHoch(ref manager));
            listHoch.Add(Verzweigung.GetMinGKKHoch(ref manager));
            listHoch.Add(Aussengebiet.GetMinGKKHoch(ref manager));

            listRechts.Add(Einleitstelle.GetMinGKKRechts(ref manager));
            listRechts.Add(Einzeleinleiter.GetMinGKKRechts(ref manager));
            listRechts.Add(Flaeche.GetMinGKKRechts(ref manager));
            listRechts.Add(Gebiet.GetMinGKKRechts(ref manager));
            listRechts.Add(Klaeranlage.GetMinGKKRechts(ref manager));
            listRechts.Add(Knoten.GetMinGKKRechts(ref manager));
            listRechts.Add(Mischwasserbauwerk.GetMinGKKRechts(ref manager));
            listRechts.Add(Mulde.GetMinGKKRechts(ref manager));
            listRechts.Add(Pumpe.GetMinGKKRechts(ref manager));
            listRechts.Add(Regenrueckhaltebecken.GetMinGKKRechts(ref manager));
            listRechts.Add(Regenwasserbehandlung.GetMinGKKRechts(ref manager));
            listRechts.Add(Regenwassernutzung.GetMinGKKRechts(ref manager));
            listRechts.Add(Rigole.GetMinGKKRechts(ref manager));
            listRechts.Add(Schacht.GetMinGKKRechts(ref manager));
            listRechts.Add(Verzweigung.GetMinGKKRechts(ref manager));
            listRechts.Add(Aussengebiet.GetMinGKKRechts(ref manager));

            listMaxHoch.Add(Einleitstelle.GetMaxGKKHoch(ref manager));
            listMaxHoch.Add(Einzeleinleiter.GetMaxGKKHoch(ref manager));
            listMaxHoch.Add(Flaeche.GetMaxGKKHoch(ref manager));
            listMaxHoch.Add(Gebiet.GetMaxGKKHoch(ref manager));
            listMaxHoch.Add(Klaeranlage.GetMaxGKKHoch(ref manager));
            listMaxHoch.Add(Knoten.GetMaxGKKHoch(ref manager));
            listMaxHoch.Add(Mischwasserbauwerk.GetMaxGKKHoch(ref manager));
            listMaxHoch.Add(Mulde.GetMaxGKKHoch(ref manager));
            listMaxHoch.Add(Pumpe.GetMaxGKKHoch(ref manager));
            listMaxHoch.Add(Regenrueckhaltebecken.GetMaxGKKHoch(ref manager));
            listMaxHoch.Add(Regenwasserbehandlung.GetMaxGKKHoch(ref manager));
            listMaxHoch.Add(Regenwassernutzung.GetMaxGKKHoch(ref manager));
            listMaxHoch.Add(Rigole.GetMaxGKKHoch(ref manager));
            listMaxHoch.Add(Schacht.GetMaxGKKHoch(ref manager));
            listMaxHoch.Add(Verzweigung.GetMaxGKKHoch(ref manager));
            listMaxHoch.Add(Aussengebiet.GetMaxGKKHoch(ref manager));

            listMaxRechts.Add(Einleitstelle.GetMaxGKKRechts(ref manager));
            listMaxRechts.Add(Einzeleinleiter.GetMaxGKKRechts(ref manager));
            listMaxRechts.Add(Flaeche.GetMaxGKKRechts(ref manager));
            listMaxRechts.Add(Gebiet.GetMaxGKKRechts(ref manager));
            listMaxRechts.Add(Klaeranlage.GetMaxGKKRechts(ref manager));
            listMaxRechts.Add(Knoten.GetMaxGKKRechts(ref manager));
            listMaxRechts.Add(Mischwasserbauwerk.GetMaxGKKRechts(ref manager));
            listMaxRechts.Add(Mulde.GetMaxGKKRechts(ref manager));
            listMaxRechts.Add(Pumpe.GetMaxGKKRechts(ref manager));
            listMaxRechts.Add(Regenrueckhaltebecken.GetMaxGKKRechts(ref manager));
            listMaxRechts.Add(Regenwasserbehandlung.GetMaxGKKRechts(ref manager));
            listMaxRechts.Add(Regenwassernutzung.GetMaxGKKRechts(ref manager));
            listMaxRechts.Add(Rigole.GetMaxGKKRechts(ref manager));
            listMaxRechts.Add(Schacht.GetMaxGKKRechts(ref manager));
            listMaxRechts.Add(Verzweigung.GetMaxGKKRechts(ref manager));
            listMaxRechts.Add(Aussengebiet.GetMaxGKKRechts(ref manager));

            // All bounds start at 0, and first marks that no valid value has been seen yet, so the
            // first value that is not -1 becomes the starting bound.
            double minHoch = 0, minRechts = 0, maxHoch = 0, maxRechts = 0;
            bool first = true;

            #region Werte aus ArrayLists holen
            // Each entry is unboxed as double, so the cast works only if the value is stored as a
            // double.
            foreach (double d in listHoch)
            {
                // -1 means a type has no coordinates; if every type returns -1, the bound stays 0.
                if (d != -1)
                    if (first)
                    {
                        minHoch = d;
                        first = false;
                    }
                    else
                    {
                        if (minHoch > d)
                            minHoch = d;
                    }
            }

            // first is reset before each list so every bound starts from its own first valid
            // value.
            first = true;
            foreach (double d in listRechts)
            {
                if (d != -1)
                    if (first)
                    {
                        minRechts = d;
                        first = false;
                    }
                    else
                    {
                        if (minRechts > d)
                            minRechts = d;
                    }
            }

            first = true;
            // Same scan as for the minima, but it keeps the largest value, e.g. values 1500, -1,
            // 1200 give 1500.
            foreach (double d in listMaxHoch)
            {
                if (d != -1)
                    if (first)
                    {
                        maxHoch = d;
                        first = false;
                    }
                    else 
                    {
                        if (maxHoch < d)
                            maxHoch = d;
                    }
            }

            first = true;
            foreach (double d in listMaxRechts)
            {
                if (d != -1)
                    if (first)
                    {
                        maxRechts = d;
                        first = false;
                    }
                    else
                    {
                        if (maxRechts < d)
                            maxRechts = d;
                    }
            }
            #endregion

            // e.g. minHoch 1000 and maxHoch 1500 give a height of 500; width is found the same way
            // from the Rechts values.
            double heigth = maxHoch - minHoch;
            double width = maxRechts - minRechts;
            double scalefactor;

            // Testing for zero before dividing keeps a single point or a flat line from causing a
            // division by zero.
            if (heigth != 0)
            {
                // The smaller of the two ratios is used so the larger extent fits, e.g. height
                // 500, width 1000, area 1200 gives 1.2.
                scalefactor = (double)maxEbene / heigth;
                // A width of 0 is left out of the choice, so a layout that has only height is
                // scaled by height alone.
                if (width != 0)
                {
                    if (((double)maxEbene / width) < scalefactor)
                        scalefactor = (double)maxEbene / width;
                }
            }
            else if (width != 0)
            {
                // Only width is nonzero here, e.g. area 1200 and width 400 give a factor of 3.
                scalefactor = (double)maxEbene / width;
            }
            else
            {
                // When all points coincide the scale is 1, so only the shift by the minimum is
                // applied.
                scalefactor = 1;
            }

            // Every type receives the same factor and the same minima in the order Rechts, Hoch,
            // so all types share one scale and one reference point.
            Einleitstelle.TransformGKKtoScreen(ref manager, scalefactor, minRechts, minHoch);
            Einzeleinleiter.TransformGKKtoScreen(ref manager, scalefactor, minRechts, minHoch);
            Flaeche.TransformGKKtoScreen(ref manager, scalefactor, minRechts, minHoch);
            Gebiet.TransformGKKtoScreen(ref manager, scalefactor, minRechts, minHoch);
            Klaeranlage.TransformGKKtoScreen(ref manager, scalefactor, minRechts, minHoch);
            Knoten.TransformGKKtoScreen(ref manager, scalefactor, minRechts, minHoch);
            Mischwasserbauwerk.TransformGKKtoScreen(ref manager, scalefactor, minRechts, minHoch);
            Mulde.TransformGKKtoScreen(ref manager, scalefactor, minRechts, minHoch);
            Pumpe.TransformGKKtoScreen(ref manager, scalefactor, minRechts, minHoch);
            Regenrueckhaltebecken.TransformGKKtoScreen(ref manager, scalefactor, minRechts, minHoch);
            Regenwasserbehandlung.TransformGKKtoScreen(ref manager, scalefactor, minRechts, minHoch);
            Regenwassernutzung.TransformGKKtoScreen(ref manager, scalefactor, minRechts, minHoch);
            Rigole.TransformGKKtoScreen(ref manager, scalefactor, minRechts, minHoch);
            Schacht.TransformGKKtoScreen(ref manager, scalefactor, minRechts, minHoch);
            Verzweigung.TransformGKKtoScreen(ref manager, scalefactor, minRechts, minHoch);
            Aussengebiet.TransformGKKtoScreen(ref manager, scalefactor, minRechts, minHoch);
        }
        #endregion
    }

    /// <summary>
    /// A class, not a struct, so each queued entry is a separate object; its fields are internal
    /// and readable only within this assembly.
    /// </summary>
    public class TransformStruct
    {
        /// <summary>
        /// The id of the element to be placed when its layer is processed.
        /// </summary>
        internal int id;
        /// <summary>
        /// The start position for that element, taken from the element that led to it.
        /// </summary>
        internal PointF loc;

        /// <summary>
        /// Leaves id at 0 and loc at (0,0); the layered overload itself always uses the
        /// two-argument constructor.
        /// </summary>
        public TransformStruct()
        { }

        public TransformStruct(int id, PointF loc)
        {
            this.id = id;
            this.loc = loc;
        }
    }
}
