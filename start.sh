#!/usr/bin/env bash
# Starts the program under Mono. Installs the template into the templates folder when it is not
# there (the Windows installer's job), then runs SupHandBook.exe with the arguments given.
here=$(cd "$(dirname "$0")" && pwd)
templates="$HOME/.local/share/Lorvirel/Templates"
if [ ! -f "$templates/Sup_Handbook.xml" ]; then
	mkdir -p "$templates" && cp "$here/src/Templates/Sup_Handbook.xml" "$templates/"
fi
export MONO_IOMAP=all
export MONO_HELP_VIEWER="${MONO_HELP_VIEWER:-xchm}"
args=()
for a in "$@"; do
	[ -e "$a" ] && a=$(realpath "$a")
	args+=("$a")
done
cd "$here/src/bin/Debug/net48" && exec mono SupHandBook.exe "${args[@]}"
