#!/bin/sh
# Stand-in for the vendor's silent patch setup: shows its switches and lays down the new driver files.
echo "patch installer ran with: $*"
mkdir -p "Drivers/DRAVEVIO DTM FEX300-HART"
for f in FEX300AlwaysView FEX300Driver; do echo "$f 1.2.3.0" > "Drivers/DRAVEVIO DTM FEX300-HART/$f.dll"; done
