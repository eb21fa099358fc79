#!/usr/bin/env bash
# Builds every part, the stand-ins and the tests (valsaVia.sln), then runs the tests under Mono and Xvfb.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build valsaVia.sln -c Release -nologo -clp:NoSummary
export MONO_IOMAP=all
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
# The tests run with a home folder of their own, so that the settings they save leave the user's alone.
test_home=$(mktemp -d)
set +e
HOME="$test_home" XDG_CONFIG_HOME="$test_home/.config" timeout 1800 xvfb-run -a mono "$runner" tests/bin/Release/net48/valsaVia.Tests.dll -parallel none -nologo -xml tests/bin/test-results.xml
rc=$?
set -e
rm -rf "$test_home"
python3 - tests/bin/test-results.xml <<'PY'
import sys, xml.etree.ElementTree as ET
a = ET.parse(sys.argv[1]).getroot().find('assembly')
n = lambda k: int(a.get(k) or 0)
print('tests: %d passed, %d failed, %d skipped' % (n('passed'), n('failed') + n('errors'), n('skipped')))
PY
exit $rc
