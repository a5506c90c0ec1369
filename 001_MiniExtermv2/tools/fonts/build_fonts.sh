#!/bin/sh
# Rebuilds Content/Fonts/{Default,DefaultSmaller,Numbers}.xnb from the .spritefont files here.
# Needs: the dotnet-mgcb 3.8.3 tool, libfreetype-dev and fonts-dejavu-core (apt).
# Run from anywhere:  sh 001_MiniExtermv2/tools/fonts/build_fonts.sh
# MGCB=/path/to/mgcb overrides the tool; by default it is installed into /tmp/mgcb.
set -e
here=$(cd "$(dirname "$0")" && pwd)
MGCB=${MGCB:-/tmp/mgcb/mgcb}
if [ ! -x "$MGCB" ]; then
  dotnet tool install dotnet-mgcb --version 3.8.3 --tool-path "$(dirname "$MGCB")"
fi
obj=$(mktemp -d)
cd "$here"
"$MGCB" /@:fonts.mgcb /outputDir:"$here/../../Content/Fonts" /intermediateDir:"$obj" /rebuild
rm -rf "$obj"
