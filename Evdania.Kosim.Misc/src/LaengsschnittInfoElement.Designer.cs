namespace Evdania.Kosim.Misc
{
    public class LaengsschnittInfoElement
    {
        public bool bezeichnung = true;
        public bool sohlhoehe = true;
        public bool querschnittshoehe = true;
        public bool volumen = true;
        public int objektanzahl = 20;
        public bool volumenKum;
        public bool laenge;
        public bool laengeKum;
        public bool fliesszeit;
        public bool fliesszeitKum;
        public int navPanelPos;
    }
}
