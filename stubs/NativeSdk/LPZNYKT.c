/* Stand-in of LPZNYKT.dll, the plate recognition engine, with no engine installed: it does not
   initialise and recognises no plate. */
#include "standin.h"
ANSWER(0, LPR_InitEx)
ANSWER(0, LPR_SetImageFormat)
ANSWER(0, LPR_SetSpecialParameters)
ANSWER(0, LPR_SetPlateType)
ANSWER(0, LPR_FileEx)
NOTHING(LPR_UninitEx)
