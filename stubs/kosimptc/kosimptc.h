/* Stand-in for the native engine kosimptc.dll (simulation, design, longitudinal section and licence functions),
   which can't be had: licence functions always refuse, engine functions return the failure the callers handle.
   Built into libkosimptc.so by build/kosimptc.targets. */
#ifndef KOSIMPTC_STANDIN_H
#define KOSIMPTC_STANDIN_H
#define KOSIMPTC_EXPORT __attribute__((visibility("default")))
#endif
