/*
 * Every member has an explicit code, so reordering keeps the stored numbers, but the range has
 * gaps: 1 to 10, 32 to 40, 48 to 100 and 106 to 1055 name no member, so Enum.IsDefined returns
 * false for them.
 */
namespace Evdania.Kosim.Data.Inventory
{
	public enum TypVorbelegungParametersatzAbflussKind
	{
		/// <summary>
		/// KeinVorbelegungstyp is 0, so a default value of this enum selects it.
		/// </summary>
		KeinVorbelegungstyp = 0,
		flacheDachflaechen = 11,
		geneigteDachflaechen = 12,
		HofUndWegflaechen = 13,
		Standard = 14,
		Strassenflaechen = 15,
		StandardA128 = 16,
		StandardNDS = 17,
		StandardSachsenAnhalt = 18,
		StandardA102_KI = 19,
		StandardA102_KII = 20,
		StandardA102_KIII = 21,
		StandardGesim = 22,
		Rasen = 23,
		StdA102Steildach = 24,
		StdA102Flachdach = 25,
		StdA102GruenDachKlein10 = 26,
		StdA102GruenDach10bis30 = 27,
		StdA102GruenDachGross30 = 28,
		StdA102Einstaudach = 29,
		A102Referenzparameter = 30,
		LandundForst = 31,
		StdA102TeildurchFA5 = 41,
		StdA102TeildurchFA10 = 42,
		StdA102Schotterrasen = 43,
		StdA102Rasengitter = 44,
		StdA102WassergebDecke = 45,
		StdA102UnbefFlach = 46,
		StdA102UnbefSteil = 47,
		PflasterflaechenFugenanteilBis15Prozent = 101,
		PflasterflaechenFugenanteilAb15Prozent = 102,
		Rasengittersteine = 103,
		GruendachExtensivBis10CmAufbau = 104,
		GruendachExtensivAb10CmAufbau = 105,
		GruendachIntensiv = 1056,
		/// <summary>
		/// Codes 1057 to 1063 are marked Browsable(false) yet remain valid values when set in code.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		SiNiSi = 1057,
		[System.ComponentModel.Browsable(false)]
		SiNiSi_Straße = 1058,
		[System.ComponentModel.Browsable(false)]
		SiNiSi_Straße_Seitensensitiv = 1059,
		[System.ComponentModel.Browsable(false)]
		SiNiSi_Straße_HauptverbindungsstraßenSensitiv = 1060,
		[System.ComponentModel.Browsable(false)]
		MiFlB = 1061,
		[System.ComponentModel.Browsable(false)]
		MiFlB_Straße = 1062,
		[System.ComponentModel.Browsable(false)]
		MiFlB_Durchgangsstraße = 1063
	}
}
