#!/usr/bin/env bash
# Builds all three parts, the stand-ins and the tests, then runs every test under Xvfb and Mono.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build SYMELOR.sln -nologo -v:q -clp:NoSummary
bash stubs/servers/certs.sh >/dev/null
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
cd tests/bin/Debug
rc=0
MONO_IOMAP=all xvfb-run -a -s "-screen 0 1280x1024x24" mono "$runner" SYMELOR.Tests.dll -xml results.xml "$@" || rc=$?
python3 - <<'PY'
import xml.etree.ElementTree as ET
a = ET.parse("results.xml").getroot().find("assembly")
print(f"{int(a.get('passed'))} passed, {int(a.get('failed')) + int(a.get('errors', 0))} failed, {int(a.get('skipped'))} skipped")
PY
exit $rc
