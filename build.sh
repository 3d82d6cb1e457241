#!/usr/bin/env bash
# ./build.sh        builds every project of Editor.slnx
# ./build.sh test   builds, then runs all tests under Mono with xunit.runner.console
# Exits non-zero on any build or test failure.
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build Editor.slnx -c Debug -nologo -v minimal
[ "${1:-}" = "test" ] || exit 0
runner=$(ls "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
status=0
for dll in tests/*/bin/Debug/net48/*.Tests.dll; do
  xml=$(mktemp)
  xvfb-run -a mono "$runner" "$dll" -noappdomain -xml "$xml" || status=1
  # the plain summary line: "N passed, N failed, N skipped"
  python3 - "$xml" <<'PY'
import sys, xml.etree.ElementTree as ET
a = ET.parse(sys.argv[1]).getroot().findall('assembly')
t = lambda k: sum(int(x.get(k, 0)) for x in a)
print("%d passed, %d failed, %d skipped" % (t('passed'), t('failed') + t('errors'), t('skipped')))
PY
  rm -f "$xml"
done
exit $status
