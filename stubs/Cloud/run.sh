#!/bin/bash
# Starts the parking cloud stand-in (cloud.py: HTTP 127.0.0.1:18080, TCP link 127.0.0.1:18081)
# and the RabbitMQ broker (Debian's rabbitmq-server, localhost:5672, management plugin on so that
# `rabbitmqadmin publish` can play the cloud's MQ commands); returns when both listen. Idempotent.
cd "$(dirname "$0")"
up() { (exec 3<>/dev/tcp/127.0.0.1/$1) 2>/dev/null; }
if ! up 5672; then
  rabbitmq-plugins enable --offline rabbitmq_management >/dev/null 2>&1
  (rabbitmq-server -detached || service rabbitmq-server start) >/dev/null 2>&1
fi
if ! up 18080; then
  nohup python3 cloud.py > cloud.log 2>&1 &
fi
for i in $(seq 1 120); do up 18080 && up 18081 && up 5672 && exit 0; sleep 1; done
echo "cloud stand-in or rabbitmq did not start" >&2; exit 1
