#!/bin/sh
# Stand-in for what AutoFondo's installer and Windows create and the program needs: the key
# HKLM Software\AutoFondo (comprobarkey) and HKCU Control Panel\Desktop (guardaropciones,
# comprobarEstadoFondo), as folders of Mono's registry: an empty folder is a key, its name in
# lower case.
mkdir -p "${MONO_REGISTRY_PATH:-/etc/mono/registry}/LocalMachine/software/autofondo" "$HOME/.mono/registry/CurrentUser/control panel/desktop"
