#!/usr/bin/env bash
# Starts TelvaLio on the demo data: the stand-in database (stubs/db/setup.sh --demo), a data folder
# whose settings.json points the mail templates and the logs at local folders, the demo staff list,
# then the built program under mono.
set -e
root=$(cd "$(dirname "$0")/.." && pwd)
bash "$root/stubs/db/setup.sh" --demo
data="$HOME/BenleeCustomer"
mkdir -p "$data" "$root/logs"
printf '{"MailBaseFolderPath":"%s","LogsPath":"%s/"}' "$root/src/BelmeniaErrorMail" "$root/logs" > "$data/settings.json"
cp "$root/stubs/tantouList.txt" "$data/tantouList.txt"
cd "$root/src/bin/Debug/net48"
MONO_IOMAP=all exec mono TelvaLio.exe "$@"
