#!/usr/bin/env bash
# Starts the stand-in of the centre's web service (stubs/OrderCabinetServer) on 127.0.0.1 and the program
# against it; the server stops when the program exits. PORT chooses the port (8080 by default).
set -euo pipefail
cd "$(dirname "$0")"
port="${PORT:-8080}"

dotnet build OrderCabinet.sln -nologo -v q

settings="$HOME/ZENVENEX/OrderCabinet/settings.xml"
if [ ! -f "$settings" ]; then
  mkdir -p "$(dirname "$settings")"
  cat > "$settings" <<XML
<?xml version="1.0" encoding="utf-8"?>
<Settings>
  <Url>http://127.0.0.1:$port</Url>
  <SubUrl>/OrderCabinet.asmx</SubUrl>
  <UploadPageUrl>/Upload.aspx</UploadPageUrl>
  <UrlNoSsl>http://127.0.0.1:$port</UrlNoSsl>
  <Csp75FileName>/csp/CSPSetup.exe</Csp75FileName>
  <IgnoreSllErrors>false</IgnoreSllErrors>
  <UseProxy>false</UseProxy>
  <UseDefaultProxy>false</UseDefaultProxy>
  <ProxyUrl />
  <ProxyPort>3128</ProxyPort>
  <ProxyLogin />
  <ProxyPswd />
  <DetectCsp75>true</DetectCsp75>
  <ExportKey>false</ExportKey>
  <SCardOnly>false</SCardOnly>
</Settings>
XML
fi

export MONO_IOMAP=all
# The program is made for Russian Windows: it writes dates as dd.MM.yyyy and reads them back with the
# machine's culture, which Mono takes from LANG.
export LANG=ru_RU.UTF-8
server=stubs/OrderCabinetServer/bin/Debug/net48
mono "$server/OrderCabinetServer.exe" "$port" "$server/seed.xml" &
pid=$!
trap 'kill $pid 2>/dev/null || true' EXIT
sleep 1
mono OrderCabinet/bin/Debug/net48/OrderCabinet.exe
