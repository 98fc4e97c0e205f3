#!/usr/bin/env bash
# Install step for TELVANO's Transform (README): Mono.TextTemplating compiles each T4 template with the
# csc.exe beside Mono's mscorlib.dll (lib/mono/4.5), and Debian's mono ships none. This links the C#
# compiler for .NET Framework of the NuGet package Microsoft.Net.Compilers.Toolset (its tasks/net472
# csc.exe, csc.exe.config and assemblies) into that folder; a file Mono has there already stays as it is.
# Writes into Mono's folder: run as root (CI is).
set -euo pipefail
cd "$(dirname "$0")/.."
version=$(sed -n 's/.*PackageDownload Include="Microsoft.Net.Compilers.Toolset" Version="\[\(.*\)\]".*/\1/p' build/Parts.csproj)
toolset="${NUGET_PACKAGES:-$HOME/.nuget/packages}/microsoft.net.compilers.toolset/$version/tasks/net472"
[ -f "$toolset/csc.exe" ] || dotnet restore build/Parts.csproj -nologo -v q
corlib=$(dirname "$(dirname "$(readlink -f "$(command -v mono)")")")/lib/mono/4.5
for f in "$toolset/csc.exe" "$toolset/csc.exe.config" "$toolset"/*.dll; do
    [ -e "$corlib/$(basename "$f")" ] || ln -sf "$f" "$corlib/"
done
