#!/bin/sh
# Builds the solution and runs the tests under Xvfb, with a HOME of their own (registry and
# AppData start empty) and the stand-ins of stubs/ on PATH.
set -e
cd "$(dirname "$0")/.."
xbuild /nologo /v:minimal Fax.sln
rm -rf bin/home && mkdir -p bin/home
HOME="$PWD/bin/home" PATH="$PWD/stubs:$PATH" xvfb-run -a nunit-console -noshadow -nologo -noresult tests/Tests.nunit
