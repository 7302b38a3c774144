#!/bin/bash
# Shows a plate to a ZNYKTY6 plate camera, i.e. to the camera stand-in (libSzLPRSDK.so) that the
# client opened at the camera's address: plate.sh IP PORT PLATE, e.g. plate.sh 127.0.0.1 8131 粤A12345
printf '%s' "$3" > "/dev/udp/$1/$2"
