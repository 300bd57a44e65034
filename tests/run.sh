#!/bin/bash
# Builds the solution, starts the stand-in servers and runs the tests under Mono and Xvfb.
# Prints "N passed, N failed" from the runner's results; exits non-zero when anything fails.
set -e
cd "$(dirname "$0")/.."
bash stubs/servers/start.sh
dotnet build Serwis.sln -nologo -v q
export DISPLAY=${DISPLAY:-:99} LANG=pl_PL.UTF-8 MONO_IOMAP=all
set +e
( cd tests/bin/Debug/net48 && timeout 1800 mono ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe Serwis.Tests.dll -noshadow -parallel none -xml /tmp/serwis-tests.xml "$@" )
rc=$?
python3 - <<'PY'
import xml.etree.ElementTree as E
try:
    a = E.parse('/tmp/serwis-tests.xml').getroot().find('assembly')
    print(f"{a.get('passed')} passed, {int(a.get('failed')) + int(a.get('errors', 0))} failed")
except Exception as e:
    print("0 passed, 1 failed")
PY
exit $rc
