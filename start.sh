#!/usr/bin/env bash
# Builds Steam Notifier and starts it under Mono with the stand-ins of stubs/ (see README.md):
# the store pages on 127.0.0.1:8080 (python3 -m http.server), the chat stand-in on localhost:6697,
# and the program's settings pointed at them. Without a display it runs under Xvfb, with trayer
# as the notification area.
#   ./start.sh [nick=oauth:token ...]    the accounts the chat stand-in knows
set -e
cd "$(dirname "$0")"
[ -n "$DISPLAY" ] || exec xvfb-run -a -s "-screen 0 1024x768x24" "$0" "$@"
dotnet build src -nologo -v q
dotnet build stubs/SteamClient -nologo -v q
config=src/bin/Debug/net48/Steam_Notifier.exe.config
set_setting() { sed -i "/name=\"$1\"/,/<\/setting>/ s#<value>.*</value>#<value>$2</value>#" "$config"; }
set_setting SteamStoreURL "http://127.0.0.1:8080/app/"
set_setting TwitchIRCHost localhost
set_setting TwitchIRCPort 6697
# Stand-in for Windows: it always has the per-user Run key, which a fresh Mono registry lacks.
mkdir -p ~/.mono/registry/CurrentUser/software/microsoft/windows/currentversion/run
trap 'kill $(jobs -p) 2>/dev/null' EXIT
python3 -m http.server --bind 127.0.0.1 --directory stubs/store 8080 >/dev/null 2>&1 &
python3 stubs/chat.py --port 6697 --log chat-received.txt $(printf -- '--account %s ' "$@") &
trayer --edge bottom --align right --widthtype request &
mono src/bin/Debug/net48/Steam_Notifier.exe
