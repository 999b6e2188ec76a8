/* Stand-in for the engine functions of the native library kosimptc.dll (simulation run, A128/A102 design,
   longitudinal section, flow time, characteristic curves), which can't be had. There is no engine here: every
   function that would compute returns failure and no result, in the form its callers already handle —
   int functions 1 (callers test 0 for success, > 0 for failure), double functions NaN (no value), arrays
   NULL with size 0, out values NaN or 0. Signatures as the DllImports of 016/024 KosimSimulation and 027 Mofa
   declare them (bool as a 4-byte int, strings as char*). The licence functions are in licence.c. */
#include <math.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include "kosimptc.h"

#define FAILED 1

typedef int (*CallBackSimChar)(int kennung, const char *param);
typedef int (*CallBackSimInt)(int kennung, int param);
typedef int (*CallBackSimDouble)(int kennung, double param);

/* kept as the callers hand them in; no simulation runs, so none is called */
static CallBackSimChar callBackChar;
static CallBackSimInt callBackInt;
static CallBackSimDouble callBackDouble;
static int ausgabeOhneEinstau;
static int ausgabeOhneJahreswerte;

static const char noEngine[] = "kosimptc stand-in: no simulation engine available";

static void noCurve(void **outArray, int32_t *size)
{
    *outArray = NULL;
    *size = 0;
}

/* ---- simulation run ---- */

KOSIMPTC_EXPORT int Init(void) { return FAILED; }
KOSIMPTC_EXPORT void Exit(void) { }
KOSIMPTC_EXPORT int Cancel(void) { return FAILED; }
KOSIMPTC_EXPORT void AusgabeLfdAuchFZB(void) { }

KOSIMPTC_EXPORT int Prepare(int sourceTypeSystemData, const char *strIniData, const char *strProjectFilename)
{
    return FAILED;
}

KOSIMPTC_EXPORT int Prepare2(int sourceTypeSystemData, const char *strIniData, const char *strProjectFilename,
                             const char *strTmpBinFile)
{
    return FAILED;
}

KOSIMPTC_EXPORT int Read(int sourceTypeSystemData, const char *strSystemData) { return FAILED; }
KOSIMPTC_EXPORT int Simulation(void) { return FAILED; }
KOSIMPTC_EXPORT int Shutdown(void) { return FAILED; }
KOSIMPTC_EXPORT int Command(int sourceTypeSystemData) { return FAILED; }

KOSIMPTC_EXPORT void SetCallBackChar(CallBackSimChar x) { callBackChar = x; }
KOSIMPTC_EXPORT void SetCallBackInt(CallBackSimInt x) { callBackInt = x; }
KOSIMPTC_EXPORT void SetCallBackDouble(CallBackSimDouble x) { callBackDouble = x; }
KOSIMPTC_EXPORT void SetAusgabeOhneEinstau(int b) { ausgabeOhneEinstau = b; }
KOSIMPTC_EXPORT void SetAusgabeOhneJahreswerte(int b) { ausgabeOhneJahreswerte = b; }

/* the marshaller frees the returned text (CoTaskMemFree, free() under Mono), so it is a malloc'd copy */
KOSIMPTC_EXPORT char *ErrorStream(void)
{
    char *text = malloc(sizeof noEngine);
    if (text != NULL)
        memcpy(text, noEngine, sizeof noEngine);
    return text;
}

KOSIMPTC_EXPORT void SetData(int t, void *o) { }

/* ---- design (A128, A102), longitudinal section, flow time ---- */

KOSIMPTC_EXPORT double getHNA(void) { return NAN; }

KOSIMPTC_EXPORT double BerechneAbsetzwirkung(int iNorm, int idMwb) { return NAN; }

KOSIMPTC_EXPORT double A128Bemessung(int iNorm, void **outArray, int32_t *size)
{
    noCurve(outArray, size);
    return NAN;
}

KOSIMPTC_EXPORT double A128FiktivesZentralbecken(int iNorm, void **outArray, int32_t *size,
                                                 double fGesamtvolumenErforderlich)
{
    noCurve(outArray, size);
    return NAN;
}

KOSIMPTC_EXPORT int NachweisA128FiktivesZentralbecken(double *entlastungsfracht, double *entlastungsfrachtAFS,
                                                      double fGesamtvolumenErforderlich, double fGesamtvolumen,
                                                      double dQkrit, int iNorm)
{
    *entlastungsfracht = NAN;
    *entlastungsfrachtAFS = NAN;
    return FAILED;
}

KOSIMPTC_EXPORT double Lngt(void **outArray, int32_t *size, int32_t idExternObjekt)
{
    noCurve(outArray, size);
    return NAN;
}

KOSIMPTC_EXPORT int BerechneFliesszeit(double *fliesszeit, double *speicherkonstante, double *qvoll,
                                       double *hydraulischerDurchmesser, int32_t *anzahlSpeicher,
                                       int32_t *anzahlSpeicherReal, int32_t *abv, double *fMaximaleLaenge,
                                       int32_t deltaT_sek, int32_t profilhoehe, int32_t profilbreite,
                                       int32_t profiltyp, double laenge, double betriebsrauheit, double sohlgefaelle,
                                       int32_t transportmodus, int fliesszeitBerechnen)
{
    *fliesszeit = NAN;
    *speicherkonstante = NAN;
    *qvoll = NAN;
    *hydraulischerDurchmesser = NAN;
    *anzahlSpeicher = 0;
    *anzahlSpeicherReal = 0;
    *abv = 0;
    *fMaximaleLaenge = NAN;
    return FAILED;
}

KOSIMPTC_EXPORT int BerechneSohlgefaelle(double *sohlgefaelle, double laenge, double sohlhoeheAnfang,
                                         double sohlhoeheEnde, int transportmodus, int fliesszeitBerechnen,
                                         int sohlgefaelleBerechnen)
{
    *sohlgefaelle = NAN;
    return FAILED;
}

/* ---- characteristic curves (027 Mofa) ---- */

KOSIMPTC_EXPORT void EinstaukennlinieAbflusstransport(void **outArray, int32_t *size, double laenge,
                                                      int32_t profilhoehe, int32_t profilbreite, double gefaelle,
                                                      int32_t profiltyp)
{
    noCurve(outArray, size);
}

KOSIMPTC_EXPORT void Profil(int32_t profilhoehe, int32_t profilbreite, int32_t profiltyp, double *faktorRadius,
                            double *radius, double *radius2, double *a, void **ai)
{
    *faktorRadius = NAN;
    *radius = NAN;
    *radius2 = NAN;
    *a = NAN;
    *ai = NULL;
}

KOSIMPTC_EXPORT void BeckenueberlaufkennlinieFangDurchlaufbecken(void **outArray, int32_t *size,
                                                                 double ueberfallbeiwertBeckenueberlauf,
                                                                 double laengeSchwelleBeckenueberlauf,
                                                                 double tiefe, double diffKueBue)
{
    noCurve(outArray, size);
}

KOSIMPTC_EXPORT void BeckenueberlaufkennlinieFangDurchlaufbecken2(void **outArray, int32_t *size,
                                                                  double ueberfallbeiwertBeckenueberlauf,
                                                                  double laengeSchwelleBeckenueberlauf,
                                                                  double tiefe)
{
    noCurve(outArray, size);
}

KOSIMPTC_EXPORT void DrosselkennlinieFangDurchlaufbecken(void **outArray, int32_t *size, int32_t typDrosselabfluss,
                                                         double drosselleistungKonstant, double durchmesserDrossel,
                                                         double drosselbeiwert, double tiefe)
{
    noCurve(outArray, size);
}

KOSIMPTC_EXPORT void KlaerueberlaufkennlinieDurchlaufbecken(void **outArray, int32_t *size,
                                                            int32_t typMaxAbflussKlaerueberlauf, double tiefe,
                                                            double maxAbflussKlaerueberlauf,
                                                            double ueberfallbeiwertKlaerueberlauf,
                                                            double laengeSchwelleKlaerueberlauf)
{
    noCurve(outArray, size);
}

KOSIMPTC_EXPORT void VolumenkennlinieFangDurchlaufbecken(void **outArray, int32_t *size, double laenge,
                                                         double breite, double tiefe)
{
    noCurve(outArray, size);
}

KOSIMPTC_EXPORT void UeberlaufkennlinieStauraumkanal(void **outArray, int32_t *size, double ueberfallbeiwertUeberlauf,
                                                     double laengeSchwelleUeberlauf, double schwelleUeberTiefpunkt)
{
    noCurve(outArray, size);
}

KOSIMPTC_EXPORT void DrosselkennlinieStauraumkanal(void **outArray, int32_t *size, int32_t typDrosselabfluss,
                                                   double drosselleistungKonstant, double durchmesserDrossel,
                                                   double drosselbeiwert, double schwelleUeberTiefpunkt)
{
    noCurve(outArray, size);
}

KOSIMPTC_EXPORT void VolumenkennlinieStauraumkanal(void **outArray, int32_t *size, double laenge,
                                                   int32_t profilhoehe, int32_t profilbreite, double gefaelle,
                                                   int32_t profiltyp)
{
    noCurve(outArray, size);
}

KOSIMPTC_EXPORT void AbflusskennlinieRegenueberlauf(void **outArray, int32_t *size, double drosselleistungKonstant,
                                                    double trennschaerfe)
{
    noCurve(outArray, size);
}

KOSIMPTC_EXPORT void UeberlaufkennlinieMulde(void **outArray, int32_t *size, double maxEinstautiefe,
                                             double nutzbaresMuldenvolumen)
{
    noCurve(outArray, size);
}

KOSIMPTC_EXPORT void VersickerungskennlinieMulde(void **outArray, int32_t *size, double maxEinstautiefe,
                                                 double boeschungsneigung, double laenge, double breite)
{
    noCurve(outArray, size);
}

KOSIMPTC_EXPORT void VolumenkennlinieMulde(void **outArray, int32_t *size, double maxEinstautiefe,
                                           double boeschungsneigung, double laenge, double breite)
{
    noCurve(outArray, size);
}

KOSIMPTC_EXPORT void DrosselkennlinieRigole(void **outArray, int32_t *size, double drosselleistung, double hoehe,
                                            double draenrohrsohleUeberRigolensohle)
{
    noCurve(outArray, size);
}

KOSIMPTC_EXPORT void UeberlaufkennlinieRigole(void **outArray, int32_t *size, double xMaxVolKl, double hoehe,
                                              double deltaT_sek)
{
    noCurve(outArray, size);
}

KOSIMPTC_EXPORT void VersickerungskennlinieRigole(void **outArray, int32_t *size, double laenge, double breite,
                                                  double hoehe)
{
    noCurve(outArray, size);
}

KOSIMPTC_EXPORT void VolumenkennlinieRigole(void **outArray, int32_t *size, double wandstaerkeDraenrohr,
                                            double durchmesserDraenrohr, double laenge, double breite, double hoehe,
                                            double porenanteil, double draenrohrsohleUeberRigolensohle)
{
    noCurve(outArray, size);
}

KOSIMPTC_EXPORT void DrosselkennlinieRegenrueckhaltebecken(void **outArray, int32_t *size, int32_t qabDrosselArt,
                                                           double drosselleistungKonstant, double durchmesserDrossel,
                                                           double drosselbeiwert, double tiefe,
                                                           double rohrsohleUeberBeckensohle)
{
    noCurve(outArray, size);
}

KOSIMPTC_EXPORT void DrosselkennlinieRegenwasserbehandlung(void **outArray, int32_t *size, double dGesHoehe,
                                                           double ablaufleistung)
{
    noCurve(outArray, size);
}

KOSIMPTC_EXPORT void UeberlaufkennlinieRegenwasserbehandlung2(void **outArray, int32_t *size, int32_t iTyp,
                                                              double dGesHoehe, double dMaxKUE)
{
    noCurve(outArray, size);
}

KOSIMPTC_EXPORT void UeberlaufkennlinieRegenwasserbehandlung(void **outArray, int32_t *size, double dGesHoehe)
{
    noCurve(outArray, size);
}

KOSIMPTC_EXPORT void VolumenkennlinieRegenwasserbehandlung2(void **outArray, int32_t *size, double dHoeheRetRaum,
                                                            double dHoeheFilter, double dBoeschungsneigung,
                                                            double dLaenge, double dBreite, double dPorenVolumen)
{
    noCurve(outArray, size);
}

KOSIMPTC_EXPORT void DrosselkennlinieRegenwassernutzung(void **outArray, int32_t *size, double drosselleistung)
{
    noCurve(outArray, size);
}

KOSIMPTC_EXPORT void UeberlaufkennlinieRegenwassernutzung(void **outArray, int32_t *size)
{
    noCurve(outArray, size);
}

KOSIMPTC_EXPORT void VolumenkennlinieRegenwassernutzung(void **outArray, int32_t *size, double nutzungsvolumen,
                                                        double retentionsvolumen)
{
    noCurve(outArray, size);
}

KOSIMPTC_EXPORT void AbflusskennlinieVerzweigung(void **outArray, int32_t *size, double ablauf2)
{
    noCurve(outArray, size);
}
