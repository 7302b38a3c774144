#!/bin/bash
# Starts the lane controller stand-in (lane.py serve: UDP port 1007 on 127.0.0.1 and 127.0.0.2)
# unless it already answers; returns when it answers. Idempotent.
cd "$(dirname "$0")"
python3 lane.py state >/dev/null 2>&1 && exit 0
nohup python3 lane.py serve > lane.log 2>&1 &
for i in $(seq 1 50); do python3 lane.py state >/dev/null 2>&1 && exit 0; sleep 0.2; done
echo "lane controller stand-in did not start" >&2; exit 1
