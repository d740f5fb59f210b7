# Sourced by test.sh and start.sh: installs what the program and its tests need (Debian packages),
# starts PostgreSQL (as the postgres user) and Xvfb with a window manager, and sets the database up.
set -e
need=""
command -v mono >/dev/null || need="$need mono-complete"
[ -e /usr/lib/libgdiplus.so ] || [ -e /usr/lib/libgdiplus.so.0 ] || ls /usr/lib/*/libgdiplus.so* >/dev/null 2>&1 || need="$need libgdiplus"
command -v Xvfb >/dev/null || need="$need xvfb"
command -v openbox >/dev/null || need="$need openbox"
command -v xdotool >/dev/null || need="$need xdotool"
if [ -n "$need" ]; then
  apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $need >/dev/null
fi
if [ -z "$DISPLAY" ]; then
  export DISPLAY=:99
  pgrep -f "Xvfb :99" >/dev/null || { Xvfb :99 -screen 0 1280x1024x24 >/dev/null 2>&1 & sleep 1; }
  # a window manager, as on a desktop: it makes the window clicked in or opened the active one (Form.ActiveForm)
  pgrep -x openbox >/dev/null || { openbox >/dev/null 2>&1 & sleep 1; }
fi
# Mono's file dialogs open in the desktop folder and stop on a message where it is missing.
mkdir -p "$HOME/Desktop"
bash "$(dirname "${BASH_SOURCE[0]}")/db/setup.sh"
