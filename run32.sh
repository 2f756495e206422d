#!/usr/bin/env bash
# Runs a command under Mono in a 32-bit Debian root: ./run32.sh DIR COMMAND...
# DIR (a build output) is copied to /app in the root and COMMAND runs there. The root is made
# with mmdebstrap on first use (Debian's mono-devel and libangelscript2.35.1) and reused after.
set -euo pipefail
root=${ROOT32:-/var/tmp/angelscript-root-$(dpkg --print-architecture)}
case $(dpkg --print-architecture) in
  amd64) arch=i386 ;;
  arm64) arch=armhf ;;
  *) arch=$(dpkg --print-architecture) ;;
esac
if [ ! -x "$root/usr/bin/mono" ]; then
  command -v mmdebstrap >/dev/null || { apt-get update -qq && apt-get install -y -qq mmdebstrap >/dev/null; }
  rm -rf "$root"
  mmdebstrap --arch="$arch" --variant=apt --include=mono-devel,libangelscript2.35.1 \
    bookworm "$root" /etc/apt/sources.list.d/debian.sources
fi
mountpoint -q "$root/proc" || mount -t proc proc "$root/proc"
dir=$1; shift
rm -rf "$root/app"
cp -r "$dir" "$root/app"
chroot "$root" /bin/sh -c 'cd /app && exec "$@"' sh "$@"
