/* Stand-in of SzLPRSDK.dll, the ZNYKTY6 plate camera and parking robot SDK, with no robot on the
   network: the SDK starts, every robot call fails (-1). A plate camera opened at an address (IP and
   port, SzLPRClient_OpenEx) is this stand-in listening there for UDP: a datagram is a plate shown to
   the camera (plate.sh), which it hands to the plate callback the client set, as a result whose
   license follows the detection flag (TNetPush_LprResult), with no picture. A forced capture
   (SzLPRClient_ForceTrigger) recognizes again what is in front of the camera: the plate last shown
   to it goes to the callback once more (-1 when none was shown). */
#include "standin.h"
#include <arpa/inet.h>
#include <pthread.h>
#include <string.h>
#include <unistd.h>

typedef int (*plate_cb)(int handle, void *user, void *result, void *full, void *clip, void *bmp);
static struct { int sock; plate_cb cb; void *user; pthread_t t; char last[16]; } cams[16];
static pthread_mutex_t seen = PTHREAD_MUTEX_INITIALIZER;

/* hands a plate to the callback as a recognition result */
static void recognize(int h, const char *plate, size_t n)
{
    struct { int flag; char license[16]; int rest[16]; } r;
    memset(&r, 0, sizeof r);
    memcpy(r.license, plate, n < 15 ? n : 15);
    if (cams[h].cb) cams[h].cb(h, cams[h].user, &r, 0, 0, 0);
}

static void *camera(void *arg)
{
    int h = (int)(long)arg;
    char buf[64];
    ssize_t n;
    while ((n = recv(cams[h].sock, buf, sizeof buf - 1, 0)) > 0) {
        pthread_mutex_lock(&seen);
        memset(cams[h].last, 0, sizeof cams[h].last);
        memcpy(cams[h].last, buf, n < 15 ? n : 15);
        pthread_mutex_unlock(&seen);
        recognize(h, buf, n);
    }
    return 0;
}

int SzLPRClient_ForceTrigger(int h)
{
    char plate[16];
    if (h <= 0 || h >= 16 || !cams[h].sock) return -1;
    pthread_mutex_lock(&seen);
    memcpy(plate, cams[h].last, sizeof plate);
    pthread_mutex_unlock(&seen);
    if (!plate[0]) return -1;
    recognize(h, plate, strlen(plate));
    return 0;
}

int SzLPRClient_OpenEx(const char *ip, unsigned short port, const char *user, const char *pwd)
{
    struct sockaddr_in a = { AF_INET, htons(port) };
    for (int h = 1; h < 16; h++)
        if (!cams[h].sock) {
            int s = socket(AF_INET, SOCK_DGRAM, 0);
            if (inet_pton(AF_INET, ip, &a.sin_addr) != 1 || bind(s, (struct sockaddr *)&a, sizeof a)) { close(s); return 0; }
            cams[h].sock = s;
            pthread_create(&cams[h].t, 0, camera, (void *)(long)h);
            return h;
        }
    return 0;
}

int SzLPRClient_SetPlateInfoCallBack(int h, plate_cb cb, void *user, int image)
{
    if (h <= 0 || h >= 16 || !cams[h].sock) return -1;
    cams[h].cb = cb, cams[h].user = user;
    return 0;
}

int SzLPRClient_Stop(int h)
{
    if (h <= 0 || h >= 16 || !cams[h].sock) return -1;
    cams[h].cb = 0;
    shutdown(cams[h].sock, SHUT_RDWR);
    pthread_join(cams[h].t, 0);
    close(cams[h].sock);
    cams[h].sock = 0;
    cams[h].last[0] = 0;
    return 0;
}
ANSWER(-1, SzLPRClient_ChangeRobotNetworkParam)
ANSWER(0, SzLPRClient_Cleanup)
ANSWER(0, SzLPRClient_ConnectRobot)
ANSWER(0, SzLPRClient_ConnectRobotStop)
ANSWER(-1, SzLPRClient_DeleteRobotAdvertPic)
ANSWER(-1, SzLPRClient_DeleteRobotLog)
ANSWER(-1, SzLPRClient_DeleteWhiteList)
ANSWER(-1, SzLPRClient_Export_Config)
ANSWER(-1, SzLPRClient_FormatTFCard)
ANSWER(-1, SzLPRClient_GetBLCPara)
ANSWER(-1, SzLPRClient_GetChePaiFrame)
ANSWER(-1, SzLPRClient_GetChePaiResult)
ANSWER(-1, SzLPRClient_GetCheckChePaiExist)
ANSWER(-1, SzLPRClient_GetDevDateTime)
ANSWER(-1, SzLPRClient_GetDeviceInfo)
ANSWER(-1, SzLPRClient_GetExpGain)
ANSWER(-1, SzLPRClient_GetFanSanControl)
ANSWER(-1, SzLPRClient_GetID)
ANSWER(-1, SzLPRClient_GetImgBase)
ANSWER(-1, SzLPRClient_GetJpegQuality)
ANSWER(-1, SzLPRClient_GetLedLightControl)
ANSWER(-1, SzLPRClient_GetLprsMaxPlateSize)
ANSWER(-1, SzLPRClient_GetNetConfig)
ANSWER(-1, SzLPRClient_GetOsdParam)
ANSWER(-1, SzLPRClient_GetRobotCpuInfo)
ANSWER(-1, SzLPRClient_GetRobotLog)
ANSWER(-1, SzLPRClient_GetRobotPara)
ANSWER(-1, SzLPRClient_GetRobotTime)
ANSWER(-1, SzLPRClient_GetRobotVersionInfo)
ANSWER(-1, SzLPRClient_GetSerialParameter)
ANSWER(-1, SzLPRClient_GetSnapShootToJpeg)
ANSWER(-1, SzLPRClient_GetSupportedLprcPlateType)
ANSWER(-1, SzLPRClient_GetSupportedProvinces)
ANSWER(-1, SzLPRClient_GetSupportedProvinces_EX)
ANSWER(-1, SzLPRClient_GetTFCardInfo)
ANSWER(-1, SzLPRClient_GetTriggerLoopEx)
ANSWER(-1, SzLPRClient_ImageSaveToJpegEx)
ANSWER(-1, SzLPRClient_Import_Config)
NOTHING(SzLPRClient_LensAction)
NOTHING(SzLPRClient_OpenLog)
ANSWER(-1, SzLPRClient_ReadSDKVersion)
ANSWER(-1, SzLPRClient_RebootDevice)
ANSWER(-1, SzLPRClient_ResetSettingDev)
ANSWER(-1, SzLPRClient_RobotCommonCMD)
ANSWER(-1, SzLPRClient_RobotOpenDoor)
ANSWER(-1, SzLPRClient_RobotParaRestoreFactorySettings)
ANSWER(-1, SzLPRClient_RobotReset)
NOTHING(SzLPRClient_SDKEnd)
ANSWER(0, SzLPRClient_SDKInit)
ANSWER(0, SzLPRClient_SDKLog)
ANSWER(-1, SzLPRClient_SetBLCPara)
ANSWER(-1, SzLPRClient_SetCheckChePaiExist)
ANSWER(-1, SzLPRClient_SetDevDateTime)
ANSWER(-1, SzLPRClient_SetDeviceSendMsgToPcCallBack)
ANSWER(-1, SzLPRClient_SetDisPlayWnd)
ANSWER(-1, SzLPRClient_SetDrawFunCallBack)
ANSWER(-1, SzLPRClient_SetExpGain)
ANSWER(-1, SzLPRClient_SetFanSanControl)
ANSWER(-1, SzLPRClient_SetImgBase)
ANSWER(-1, SzLPRClient_SetJpegQuality)
ANSWER(-1, SzLPRClient_SetLedLightControl)
ANSWER(-1, SzLPRClient_SetLprsMaxPlateSize)
ANSWER(-1, SzLPRClient_SetMsgCallBack)
ANSWER(-1, SzLPRClient_SetNetConfig)
ANSWER(-1, SzLPRClient_SetOsdParam)
ANSWER(-1, SzLPRClient_SetPlateFilter)
ANSWER(-1, SzLPRClient_SetRecognitionCallBack)
ANSWER(-1, SzLPRClient_SetRobotAdvertPic)
ANSWER(-1, SzLPRClient_SetRobotPara)
ANSWER(-1, SzLPRClient_SetRobotStateCallBack)
ANSWER(-1, SzLPRClient_SetRobotTime)
ANSWER(-1, SzLPRClient_SetSaveChePaiFrame)
ANSWER(-1, SzLPRClient_SetSaveChePaiResult)
ANSWER(-1, SzLPRClient_SetSerialParameter)
ANSWER(-1, SzLPRClient_SetSupportedLprcPlateType)
ANSWER(-1, SzLPRClient_SetSupportedProvinces)
ANSWER(-1, SzLPRClient_SetSupportedProvinces_EX)
ANSWER(-1, SzLPRClient_SetTriggerLoopEx)
ANSWER(-1, SzLPRClient_SetWhiteList)
ANSWER(0, SzLPRClient_Setup)
ANSWER(-1, SzLPRClient_ShowStaticVLoops)
ANSWER(-1, SzLPRClient_StartFindDevice)
ANSWER(-1, SzLPRClient_StartFindRobot)
ANSWER(-1, SzLPRClient_StartRealPlay)
ANSWER(0, SzLPRClient_StopFindDevice)
ANSWER(0, SzLPRClient_StopFindRobot)
ANSWER(-1, SzLPRClient_TransferFileCMD)
ANSWER(-1, SzLPRClient_UpdateNetworkParam)
ANSWER(-1, SzLPRClient_UpgradeRequest)
ANSWER(-1, SzLPRClient_UpgradeRobotCMD)
ANSWER(-1, SzLPRClient_UpgradeRobotCallBackStatus)
ANSWER(-1, SzLPRClient_UpgradeStatusCallBack)
NOTHING(SzLPRLoadInfo)
