/*
 * Pairs an EReportDiffAnzeigeModus value with its display text from the resources, resolved once
 * in the constructor, so ToString shows that text, for example in a combo box.
 */
using System;

namespace Evdania.Viewer.Core
{
    public class ReportDiffAnzeigeModus
    {
        private EReportDiffAnzeigeModus enumModus;
        private string lokalisierterText;


        public EReportDiffAnzeigeModus EnumReportDiffAnzeigeModus
        {
            get { return enumModus; }
        }

        public ReportDiffAnzeigeModus(EReportDiffAnzeigeModus e)
        {
            this.enumModus = e;
            // The text is fixed here and does not follow a later change of the UI culture.
            this.lokalisierterText = GetLokalisiertenEnum(e);
        }

        private static String GetLokalisiertenEnum(EReportDiffAnzeigeModus e)
        {
            String localisierterEnumwert = "";
            switch (e)
            {
                case EReportDiffAnzeigeModus.Alles:
                    localisierterEnumwert = Properties.Resources.EReportDiffAnzeigeModus_Alles;
                    break;
                case EReportDiffAnzeigeModus.NurAbweichungenLang:
                    localisierterEnumwert = Properties.Resources.EReportDiffAnzeigeModus_NurAbweichungenLang;
                    break;
                case EReportDiffAnzeigeModus.NurAbweichungenKurz:
                    localisierterEnumwert = Properties.Resources.EReportDiffAnzeigeModus_NurAbweichungenKurz;
                    break;
                // Values without a resource entry show their enum member name; for an undefined
                // numeric value Enum.GetName returns null, so ToString returns null.
                default: localisierterEnumwert = Enum.GetName(typeof(EReportDiffAnzeigeModus), e);
                    break;
            }
            return localisierterEnumwert;
        }
        /// <summary>
        /// nötig für ToString bei <seealso cref="ComboCollectionItemBase"/>
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return this.lokalisierterText;
        }
    }
}
