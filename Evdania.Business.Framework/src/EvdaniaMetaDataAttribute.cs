/*
 * Defines an attribute, allowed at most once on a field, that carries field metadata: a resource
 * name, a digit count, a maximum length and several flags. All of these are passed positionally to
 * the constructor and can be changed afterwards through properties. Only MultipleAssign is derived
 * on read, from the Calculated and ReadOnlyEditor flags.
 */
using System;

namespace Evdania.Business.Framework
{
    [AttributeUsage(AttributeTargets.Field , AllowMultiple = false , Inherited = false)]
    public sealed class EvdaniaMetaDataAttribute : Attribute
    {
        // These are properties
        public string RessourceName
        {
            get
            {
                return m_RessourceName;
            }
            set
            {
                m_RessourceName = value;
            }
        }

        /// <summary>
        /// Arguments are positional, and visible comes before readOnlyEditor here. Swapping these
        /// two booleans at a call site therefore silently swaps the two flags.
        /// </summary>
        public EvdaniaMetaDataAttribute(string ressourceName,
                                    int fractionalDigits,
                                    bool optional,
                                    bool visible,
                                    bool readOnlyEditor,
                                    bool calculated,
                                    bool hasReference,
                                    int maxLength,
                                    bool multipleAssign)
        {
            m_RessourceName = ressourceName;
            m_FractionalDigits = fractionalDigits;
            m_Optional = optional;
            m_ReadOnlyEditor = readOnlyEditor;
            m_Visible = visible;
            m_Calculated = calculated;
            m_HasReference = hasReference;
            m_MaxLength = maxLength;
            m_MultipleAssign = multipleAssign;
        }

        /// <summary>
        /// FractionalDigits and MaxLength accept any int; no range is enforced here.
        /// </summary>
        public int FractionalDigits
        {
            get
            {
                return m_FractionalDigits;
            }
            set
            {
                m_FractionalDigits = value;
            }
        }

        public bool Optional
        {
            get
            {
                return m_Optional;
            }
            set
            {
                m_Optional = value;
            }
        }

        public bool ReadOnlyEditor
        {
            get
            {
                return m_ReadOnlyEditor;
            }
            set
            {
                m_ReadOnlyEditor = value;
            }
        }

        public bool Visible
        {
            get
            {
                return m_Visible;
            }
            set
            {
                m_Visible = value;
            }
        }

        public bool Calculated
        {
            get
            {
                return m_Calculated;
            }
            set
            {
                m_Calculated = value;
            }
        }

        public bool HasReference
        {
            get
            {
                return m_HasReference;
            }
            set
            {
                m_HasReference = value;
            }
        }

        public int MaxLength
        {
            get
            {
                return m_MaxLength;
            }
            set
            {
                m_MaxLength = value;
            }
        }

        public bool MultipleAssign
        {
            get
            {
                // Reads false whenever Calculated or ReadOnlyEditor is true, whatever was stored.
                // For example, a stored true with Calculated true reads false, and reads true
                // again once both flags are cleared, because the stored value is kept.
                if (m_Calculated || m_ReadOnlyEditor)
                {
                    return false;
                }
                else
                {
                    return m_MultipleAssign;
                }

                
            }
            set
            {
                // The setter stores the value unchanged; the Calculated and ReadOnlyEditor check
                // happens only on read.
                m_MultipleAssign = value;
            }
        }

        /// <summary>
        /// Backing fields, written only by the constructor and the property setters.
        /// </summary>
        private string m_RessourceName;
        private int m_FractionalDigits;
        private bool m_Optional;
        private bool m_ReadOnlyEditor;
        private bool m_Visible;
        private bool m_Calculated;
        private bool m_HasReference;
        private int m_MaxLength;
        private bool m_MultipleAssign;
    }
}
