/* Stand-in of dconapi.dll, the ICP DAS serial IO module library, with no module on the port:
   every output fails (non-zero). */
#include "standin.h"
ANSWER(-1, dcon_out)
