#!/usr/bin/env bash
# Restores the NuGet packages and builds the site (into RaldaDor.Web/bin) and the tests.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
dotnet build "$here/RaldaDor.Web/RaldaDor.Web.csproj" -nologo -v quiet
dotnet build "$here/tests/RaldaDor.Tests.csproj" -nologo -v quiet
