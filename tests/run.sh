#!/bin/sh
# ビルドしてすべてのテストを実行する (画面がなければ Xvfb と、SendKeys のキーを届けるウィンドウマネージャー openbox の上で)
set -e
cd "$(dirname "$0")/.."
dotnet build ZaldeZa.slnx
out=tests/ZaldeZa.Tests/bin/Debug/net48
export MONO_IOMAP=all
if [ -z "$DISPLAY" ]; then
	exec xvfb-run -a -s "-screen 0 1280x1024x24" sh -c 'openbox >/dev/null 2>&1 & sleep 1; exec mono "$@"' sh "$out/xunit.console.exe" "$out/ZaldeZa.Tests.dll" "$@"
fi
exec mono "$out/xunit.console.exe" "$out/ZaldeZa.Tests.dll" "$@"
