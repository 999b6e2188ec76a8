/*
 * Collects validation results in a set, keeps running counts of errors and warnings, and ties each
 * result to its BusinessEntity's own error list. Results arrive through RaiseValidationFailed or
 * the AddErrorMessage overloads, which replace an equal stored result instead of duplicating it
 * and raise ValidationFailed. Results in the Gips category are always kept but are counted and
 * listed only in Gips mode. The Clear methods remove results and undo their counts, while
 * PrepareMerge, Merge and EndMerge move results from another validator onto re-keyed entities and
 * MergeRest takes over results that have no source entity.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Evdania.Basestructures;
using System.Linq;
using Evdania.Basestructures.Enums;
using Evdania.Extran.Database;
using Evdania.IO;
namespace Evdania.Business.Framework
{
    public class Validator
    {
        /// <summary>
        /// Holds each result once, as decided by ValidateResult's equality; the two counters are
        /// adjusted in step with every add and remove.
        /// </summary>
        private HashSet<ValidateResult> results = new HashSet<ValidateResult>();
        private int anzahlFehler = 0;
        private int anzahlWarnungen = 0;
        private bool _isGips = false;

        /// <summary>
        /// Switching Gips mode recounts from scratch, because the counter helpers skip Gips results
        /// outside Gips mode; without the recount, later decrements would hit counts that were
        /// never incremented. Setting the current value does nothing.
        /// </summary>
        public bool IsGips
        {
            set
            {
                if (value != _isGips)
                {
                    _isGips = value;
                    // Anzahl neu zählen
                    anzahlFehler = 0;
                    anzahlWarnungen = 0;
                    foreach (ValidateResult result in results)
                    {
                        IncreaseCounter(result);
                    }
                }
            }
        }

        /// <summary>
        /// Counts a result only if it is outside the Gips category or Gips mode is on; Error and
        /// Fatal count as errors, every other type as a warning. With Gips mode off, a Fatal result
        /// in category Gips changes neither counter.
        /// </summary>
        private void IncreaseCounter(ValidateResult result)
        {
            if (_isGips || result.Category != gipsCategoryName)
            {
                if (result.Typ == ValidationType.Error || result.Typ == ValidationType.Fatal)
                {
                    anzahlFehler++;
                }
                else
                {
                    anzahlWarnungen++;
                }
            }
        }

        /// <summary>
        /// Mirror of IncreaseCounter; it must run under the same Gips mode as the matching
        /// increment for the counts to balance.
        /// </summary>
        private void DecrementCounter(ValidateResult result)
        {
            if (_isGips || result.Category != gipsCategoryName)
            {
                if (result.Typ == ValidationType.Error || result.Typ == ValidationType.Fatal)
                {
                    anzahlFehler--;
                }
                else
                {
                    anzahlWarnungen--;
                }
            }
        }

        public IEnumerable<ValidateResult> ResultList
        {
            get
            {
                return results.AsEnumerable();
            }
        }
        /// <summary>
        /// Index of a source validator's results by ObjektId, built by PrepareMerge and dropped by
        /// EndMerge; while it is null, Merge scans the source set instead.
        /// </summary>
        private Dictionary<int, HashSet<ValidateResult>> dictValidate = null;
        private string gipsCategoryName = "Gips";

        public Validator(bool isGips)
        {
            _isGips = isGips;
        }

        public event EventHandler<ValidationFailedEventArgs> ValidationFailed;

        protected void OnValidationFailed(ValidationFailedEventArgs e)
        {
            EventHandler<ValidationFailedEventArgs> handler = ValidationFailed;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Fills in the owning entity's data and stores the result. An equal stored result is
        /// swapped for this new instance without touching the counters; otherwise the result is
        /// counted. In both cases it is added to the entity's error list and ValidationFailed is
        /// raised.
        /// </summary>
        public void RaiseValidationFailed(ValidateResult result, IValidateObject entityValidate, int hashCodePart, string property)
        {
            var entity = entityValidate.ValidationEntity;
            result.Objektname = entity.Name;
            result.Objekttyp = entity.Objektart;
            // Strips a trailing DO from the object type, so PumpeDO is reported as Pumpe.
            if (result.Objekttyp.EndsWith("DO"))
            {
                result.Objekttyp = result.Objekttyp.Substring(0, result.Objekttyp.Length - 2);
            }
            result.ObjektId = entity.Id;
            result.HashCodePart = hashCodePart;
            // When the entity validates itself, the property name is looked up directly; for a
            // separate validated object the key gets that object's type name as prefix, so type
            // Foo with property Laenge gives Foo_Laenge and an empty property gives Foo_ClassName.
            if (ReferenceEquals(entity, entityValidate))
            {
                result.Property = entity.GetDisplayName(property);
            }
            else if (string.IsNullOrEmpty(property))
            {
                result.Property = entity.GetDisplayName(entityValidate.GetType().Name + "_ClassName");
            }
            else
            {
                result.Property = entity.GetDisplayName(entityValidate.GetType().Name + "_" + property);
            }
            result.PropertyName = property;
            result.Source = entity;
            // Without an explicit error number, the hash part is written as the error number.
            if (string.IsNullOrEmpty(result.ErrorNumber))
            {
                result.ErrorNumber = hashCodePart.ToString();
            }
            // Remove followed by Add replaces the stored instance, so the latest message and
            // property text win.
            if (results.Contains(result))
            {
                results.Remove(result);
            }
            else
            {
                IncreaseCounter(result);
            }
            results.Add(result);
            entity.InternalAddError(result);
            ValidationFailedEventArgs arg = new ValidationFailedEventArgs
                                                {
                                                    Result = result
                                                };
            OnValidationFailed(arg);
        }

        /// <summary>
        /// Records a message tied to no entity: ObjektId is -1 and the hash part comes from
        /// message, object name and object type together, so the same three strings give the same
        /// hash part within one process. No entity error list is touched.
        /// </summary>
        public void AddErrorMessage(ValidationType typ, string objektname, string objekttyp, string message, string errorNumber, string category)
        {
            ValidateResult result = new ValidateResult();
            result.Typ = typ;
            result.Message = message;
            result.Objektname = objektname;
            result.Objekttyp = objekttyp;
            result.HashCodePart = (message + objektname + objekttyp).GetHashCode();
            result.ObjektId = -1;
            result.Property = string.Empty;
            result.CommentID = 0;
            result.Category = category;
            if (string.IsNullOrEmpty(errorNumber))
            {
                result.ErrorNumber = result.HashCodePart.ToString();
            }
            else
            {
                result.ErrorNumber = errorNumber;
            }
            if (results.Contains(result))
            {
                results.Remove(result);
            }
            else
            {
                IncreaseCounter(result);
            }
            results.Add(result);
            ValidationFailedEventArgs arg = new ValidationFailedEventArgs
            {
                Result = result
            };
            OnValidationFailed(arg);
        }

        public void AddErrorMessage(ValidationType typ, string objektname, string objekttyp, string message)
        {
            AddErrorMessage(typ, objektname, objekttyp, message, null, "");
        }

        public void AddErrorMessage(ValidationType typ, string objektname, string objekttyp, string message, string kategorie)
        {
            AddErrorMessage(typ, objektname, objekttyp, message, null, kategorie);
        }

        public void AddErrorMessage(ValidationType typ, BusinessEntity entity, string property, string message, string category)
        {
            AddErrorMessage(typ, entity, property, message, "", category);
        }

        public void AddErrorMessage(ValidationType typ, BusinessEntity entity, string property, string message)
        {
            AddErrorMessage(typ, entity, property, message, "", "");
        }

        /// <summary>
        /// The message's hash becomes the hash part, so this is the key Clear(entity, hashcodeRule)
        /// must be given; message must not be null.
        /// </summary>
        public void AddErrorMessage(ValidationType typ, BusinessEntity entity, string property, string message, string errorNumber, string category)
        {
            ValidateResult result = new ValidateResult();
            result.Typ = typ;
            result.Message = message;
            result.ErrorNumber = errorNumber;
            result.CommentID = 0;
            result.Category = category;
            RaiseValidationFailed(result, entity, message.GetHashCode(), property);
        }

        private List<string> validationCategories = new List<string>();

        public List<string> ValidationCategories
        {
            get { return validationCategories; }
            set { validationCategories = value; }
        }

        /// <summary>
        /// Categories are stored upper-cased and once only, so adding langzeit and then LANGZEIT
        /// keeps a single entry.
        /// </summary>
        public void ValidationCategoryAdd(string category)
        {
            if (validationCategories.Contains(category.ToUpper()) == false)
                validationCategories.Add(category.ToUpper());
        }

        public List<ValidateResult> GetListAll()
        {
            return results.ToList();
        }

        /// <summary>
        /// Hides Gips results unless Gips mode is on, matching what the counters include.
        /// </summary>
        public List<ValidateResult> GetList()
        {
            if (_isGips)
            {
                return results.ToList();
            }
            else
            {
                return results.Where(ent => ent.Category != gipsCategoryName).ToList();
            }
        }

        /// <summary>
        /// Returns 0 outside Gips mode; inside it counts Error and Fatal results of category Gips.
        /// </summary>
        public int CountGipsErrors()
        {
            if (_isGips)
            {
                return results.Count(ent => ent.Category == "Gips" && (ent.Typ == ValidationType.Error || ent.Typ == ValidationType.Fatal));
            }
            return 0;
        }

        public int CountLangzeitErrors()
        {
            return results.Count(ent => string.Compare(ent.Category, "LANGZEIT", true) == 0 &&
               (ent.Typ == ValidationType.Error || ent.Typ == ValidationType.Fatal));
        }

        /// <summary>
        /// Counts every stored result, Gips ones included, so it can exceed AnzahlFehler plus
        /// AnzahlWarnungen.
        /// </summary>
        public int Anzahl
        {
            get
            {
                return results.Count;
            }
        }

        public int AnzahlWarnungen
        {
            get
            {
                return anzahlWarnungen;
            }
        }

        public int AnzahlFehler
        {
            get
            {
                return anzahlFehler;
            }
        }

        public List<ValidateResult> GetList(ValidationType valType)
        {
            return results.Where(result => result.Typ == valType).ToList();
        }

        /// <summary>
        /// Keeps results whose type is at or above valType in the enum's order and whose category
        /// is empty or listed in ValidationCategories, compared without case.
        /// </summary>
        public List<ValidateResult> GetListGroesserGleich(ValidationType valType)
        {
            return results.Where(result => result.Typ >= valType && (String.IsNullOrEmpty(result.Category) ||
                validationCategories.Find(str => String.Equals(str, result.Category, StringComparison.OrdinalIgnoreCase)) != null)).ToList();
        }

        /// <summary>
        /// Exports results with no category or an enabled one; the category is upper-cased before
        /// the lookup, matching how ValidationCategoryAdd stores entries.
        /// </summary>
        public void ExportToResultDB(DirectDatabase db)
        {
            foreach (var result in results)
            {
                if (string.IsNullOrEmpty(result.Category) || validationCategories.Contains(result.Category.ToUpper()))
                {
                    result.ExportToResultDB(db);
                }
            }
        }

        public void ExportToModelDB(DirectDatabase db)
        {
            foreach (var result in results)
            {
                result.ExportToModelDB(db);
            }
        }

        /// <summary>
        /// Empties every source entity's error list before dropping all results and zeroing both
        /// counters.
        /// </summary>
        public void Clear()
        {
            foreach (var result in results)
            {
                if (result.Source != null)
                {
                    result.Source.ErrorList.Clear();
                }
            }
            results.Clear();
            anzahlFehler = 0;
            anzahlWarnungen = 0;
        }

        /// <summary>
        /// Works from a copy of the entity's errors, taking each out of the set and the counters
        /// before the entity's own list is cleared.
        /// </summary>
        public void Clear(BusinessEntity entity)
        {
            foreach (var result in entity.ErrorList.Select(ent => ent.Value).ToList())
            {
                DecrementCounter(result);
                results.Remove(result);
            }
            entity.InternalClearErrors();
        }

        /// <summary>
        /// Matches object name, type and category exactly, case included; matches are gathered
        /// first because a HashSet cannot be changed while being enumerated.
        /// </summary>
        public void ClearObjekttyp(string objektname, string objekttyp, string kategorie)
        {
            List<ValidateResult> toDel = new List<ValidateResult>();
            foreach (ValidateResult result in results)
            {
                if (result.Objekttyp == objekttyp && result.Category == kategorie && result.Objektname == objektname)
                {
                    toDel.Add(result);
                }
            }
            foreach (ValidateResult result in toDel)
            {
                DecrementCounter(result);
                results.Remove(result);
            }
        }

        /// <summary>
        /// Lets each later Merge call do one dictionary lookup instead of scanning src. The index
        /// is a snapshot: results that Merge removes from src stay in it until EndMerge.
        /// </summary>
        public void PrepareMerge(Validator src)
        {
            dictValidate = new Dictionary<int, HashSet<ValidateResult>>();
            foreach (var result in src.results)
            {
                HashSet<ValidateResult> list;
                if (dictValidate.TryGetValue(result.ObjektId, out list) == false)
                {
                    list = new HashSet<ValidateResult>();
                    dictValidate.Add(result.ObjektId, list);
                }
                list.Add(result);
            }
        }

        public void EndMerge()
        {
            dictValidate = null;
        }

        /// <summary>
        /// Moves src's results for altId onto neu: each leaves this set, src and its source entity,
        /// takes neu's Id, then rejoins this set and its source entity. Removal happens while
        /// ObjektId still holds the old value, so the sets find the entry as it was stored; only
        /// results new to this set are counted.
        /// </summary>
        public void Merge(Validator src, int altId, IBusinessEntity neu)
        {
            List<ValidateResult> hashtoDo;
            if (dictValidate != null)
            {
                HashSet<ValidateResult> hash;
                if (dictValidate.TryGetValue(altId, out hash))
                {
                    hashtoDo = hash.ToList();
                }
                else
                {
                    hashtoDo = new List<ValidateResult>();
                }
            }
            else
            {
                hashtoDo = src.results.Where(ent => ent.ObjektId == altId).ToList();
            }

            foreach (var result in hashtoDo)
            {
                result.GetHashCode();
                var resInThis = results.Contains(result);
                if (resInThis)
                {
                    DecrementCounter(result);
                    results.Remove(result);
                }
                result.Source.InternalRemoveError(result.HashCodePart);
                src.results.Remove(result);

                result.ObjektId = neu.Id;
                result.GetHashCode();
                try
                {
                    if (results.Add(result))
                    {
                        IncreaseCounter(result);
                    }
                    result.Source.InternalAddError(result);
                }
                catch (ArgumentException)
                {
                }
            }
        }

        /// <summary>
        /// Copies src's results that have no source entity into this set, counting only those not
        /// already present; src keeps them as well.
        /// </summary>
        public void MergeRest(Validator src)
        {
            foreach (var result in src.results.Where(ent => ent.Source == null).ToList())
            {
                try
                {
                    if (results.Add(result))
                    {
                        IncreaseCounter(result);
                    }
                }
                catch (ArgumentException)
                {
                }
            }
        }

        /// <summary>
        /// Removes one rule's result for one entity. The entity's own error list is checked first;
        /// failing that, a probe carrying the entity's Id and the rule hash is matched by Equals
        /// against the set. Removal happens only if the result belongs to the entity's current Id,
        /// and the entity's entry goes only when the set actually held it.
        /// </summary>
        public void Clear(BusinessEntity entity, int hashcodeRule)
        {
            var resInThis = false;
            var result = entity.InternalFindError(hashcodeRule);
            if (result == null)
            {
                result = new ValidateResult();
                result.ObjektId = entity.Id;
                result.HashCodePart = hashcodeRule;
                var stored = results.FirstOrDefault(ent => ent.Equals(result));
                resInThis = stored != null;
                if (resInThis)
                {
                    result = stored;
                }
            }
            else
            {
                resInThis = true;
            }
            if (resInThis && entity.Id == result.ObjektId)
            {
                DecrementCounter(result);
                if (results.Remove(result))
                {
                    entity.InternalRemoveError(hashcodeRule);
                }
            }
        }
    }
}
