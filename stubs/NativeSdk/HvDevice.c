/* Stand-in of HvDevice.dll, the HV plate camera SDK, with no camera on the network:
   opening gives no handle, every call on a device fails, a search finds no device. */
#include "standin.h"
#define E_FAIL 0x80004005
ANSWER(0, HVAPI_OpenEx)
ANSWER(E_FAIL, HVAPI_CloseEx)
ANSWER(E_FAIL, HVAPI_SetCallBackEx)
ANSWER(E_FAIL, HVAPI_ExecCmdEx)
ANSWER(E_FAIL, HVAPI_GetConnStatusEx)
ANSWER(E_FAIL, HVAPI_TriggerSignal)
ANSWER(E_FAIL, HVAPI_InportNameList)
ANSWER(E_FAIL, HVAPI_GetDeviceAddr)
ANSWER(E_FAIL, HVAPI_SetIPByMacAddr)
ANSWER(E_FAIL, HVAPI_SetOSDEnable)
ANSWER(E_FAIL, HVAPI_SetOSDPlateEnable)
ANSWER(E_FAIL, HVAPI_SetOSDFont)
ANSWER(E_FAIL, HVAPI_SetOSDPos)
ANSWER(E_FAIL, HVAPI_SetOSDText)
ANSWER(E_FAIL, HVAPIUTILS_GetExeCmdRetInfoEx)
ANSWER(E_FAIL, HVAPIUTILS_ParsePlateXmlStringEx)
ANSWER(E_FAIL, HVAPIUTILS_SmallImageToBitmapEx)
long HVAPI_SearchDeviceCount(int *count) { *count = 0; return 0; }
