#!/usr/bin/env bash
# Restores the NuGet packages and builds the site (into 002_RaldaDorWebAreas/src/bin) and the tests.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
dotnet build "$here/002_RaldaDorWebAreas/src/RaldaDor.Web.csproj" -nologo -v quiet
dotnet build "$here/tests/RaldaDor.Tests.csproj" -nologo -v quiet
