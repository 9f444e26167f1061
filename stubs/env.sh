# Sourced by start.sh and tests/run.sh: sets up this machine's stand-ins (see README) for the built
# updater in bin/Debug/net48, and starts the update server stand-in if nothing listens on port 80.
stubs=$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)
out="$stubs/../bin/Debug/net48"
grep -q '[[:space:]]updates\.example$' /etc/hosts || echo '127.0.0.1 updates.example' >> /etc/hosts
gcc -shared -fPIC -o "$out/libUser32.so" "$stubs/user32.c"
export PATH="$stubs:$PATH" MONO_IOMAP=all
if ! (exec 3<>/dev/tcp/127.0.0.1/80) 2>/dev/null; then
  python3 "$stubs/server.py" "$@" >/dev/null 2>&1 &
  for i in $(seq 50); do (exec 3<>/dev/tcp/127.0.0.1/80) 2>/dev/null && break; sleep 0.1; done
fi
