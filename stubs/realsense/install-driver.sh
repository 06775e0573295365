#!/usr/bin/env bash
# The camera stand-in's install step: writes the camera driver's version keys, which the program
# checks before it opens the camera (HKLM\SOFTWARE\Intel\RSSDK\Components\...\Version), into Mono's
# registry (as root).
set -euo pipefail
for component in dcmservice_sr300 lbdriver_win8; do
  key=/etc/mono/registry/LocalMachine/software/intel/rssdk/components/$component
  mkdir -p "$key"
  printf '<values>\n<value name="Version"\ntype="string">3.3.27.5718</value>\n</values>\n' > "$key/values.xml"
done
