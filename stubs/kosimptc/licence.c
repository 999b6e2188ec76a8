/* Stand-in for the licence functions of the native engine kosimptc.dll, which can't be had: no licence is ever
   granted. Every check refuses (ELicProtRetVals.lpInvalidLicFile), counts are zero, texts are empty or say so;
   the program then runs in its own demo mode. Strings are returned malloc'ed: the runtime frees them. */
#include <stdlib.h>
#include <string.h>
#include "kosimptc.h"

#define LP_INVALID_LIC_FILE 2048
#define LP_INVALID_LICENCE 512

static int check_lic_changed;
static int check_sysdate_changed;

KOSIMPTC_EXPORT int SetLicFile(const char *file) { (void)file; return LP_INVALID_LIC_FILE; }
KOSIMPTC_EXPORT int ChangeLicFile(void) { return LP_INVALID_LIC_FILE; }
KOSIMPTC_EXPORT void SetCheckLicChanged(int check) { check_lic_changed = check; }
KOSIMPTC_EXPORT int GetCheckLicChanged(void) { return check_lic_changed; }
KOSIMPTC_EXPORT int LicFileChanged(void) { return 0; }
KOSIMPTC_EXPORT void SetCheckSysdateChanged(int check) { check_sysdate_changed = check; }
KOSIMPTC_EXPORT int GetCheckSysdateChanged(void) { return check_sysdate_changed; }
KOSIMPTC_EXPORT int SysdateChanged(void) { return 0; }
KOSIMPTC_EXPORT int CheckInterval(const char *module) { (void)module; return LP_INVALID_LIC_FILE; }
KOSIMPTC_EXPORT int DeactivateEntry(const char *module, const char *user) { (void)module; (void)user; return LP_INVALID_LIC_FILE; }
KOSIMPTC_EXPORT int RemoveDeactivated(const char *module) { (void)module; return LP_INVALID_LIC_FILE; }
KOSIMPTC_EXPORT char *GetCustomer(void) { return strdup(""); }
KOSIMPTC_EXPORT char *GetErrorMessage(void) { return strdup("No licence: the licence functions of this build always refuse."); }
KOSIMPTC_EXPORT char *GetTagValue(const char *module) { (void)module; return strdup(""); }
KOSIMPTC_EXPORT char *GetEntriesOfModule(const char *module) { (void)module; return strdup(""); }
KOSIMPTC_EXPORT char *PSK(int check) { (void)check; return strdup(""); }
KOSIMPTC_EXPORT int NoOfDays(const char *module) { (void)module; return 0; }
KOSIMPTC_EXPORT int RemainingDays(const char *module) { (void)module; return 0; }
KOSIMPTC_EXPORT int Refresh(void) { return LP_INVALID_LIC_FILE; }
KOSIMPTC_EXPORT int ApplyActivationKey(const char *key) { (void)key; return LP_INVALID_LICENCE; }
KOSIMPTC_EXPORT void ShowLicViewer(void) { }
KOSIMPTC_EXPORT int TotalLicences(const char *module) { (void)module; return 0; }
KOSIMPTC_EXPORT int RemainingLicences(const char *module) { (void)module; return 0; }
KOSIMPTC_EXPORT int Validate(const char *module) { (void)module; return LP_INVALID_LIC_FILE; }
KOSIMPTC_EXPORT int ValidateEx(const char *module, const char *tagValue) { (void)module; (void)tagValue; return LP_INVALID_LIC_FILE; }
KOSIMPTC_EXPORT int ValidatesYes(const char *module) { (void)module; return 0; }
