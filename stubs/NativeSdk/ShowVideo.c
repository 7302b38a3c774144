/* Stand-in of ShowVideo.dll, the camera video display library: it loads, but gives no display
   object, so no frame is ever drawn. */
#include "standin.h"
ANSWER(0, InitShowVideoRunLib)
ANSWER(0, GetShowVideoObject)
ANSWER(0, CloseShowVideoObject)
ANSWER(-1, ShowJpegToWindow)
ANSWER(-1, DSShowVideo)
ANSWER(0, DSShowReleaseVideo)
