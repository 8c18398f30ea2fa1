#!/bin/bash
# Brings the stand-ins up, idempotently: netns "dorladex" (the program) and "dorladex-hosts"
# (standin.py, answering for every host name the program uses) joined by a veth pair; the
# program's default route, and so the gateway it pings, is the hosts side. Also makes a CA and
# server certificate, trusted by Mono in its machine store and in this HOME's user store, and
# starts Xvfb on :99 when DISPLAY is unset.
set -e
HERE=$(cd "$(dirname "$0")" && pwd)
RUN=/tmp/dorladex
HOSTS_IP=10.77.0.1
mkdir -p $RUN

for ns in dorladex dorladex-hosts; do
    ip netns exec $ns true 2>/dev/null || { ip netns del $ns 2>/dev/null || true; ip netns add $ns; }
    ip -n $ns link set lo up
done
if ! ip -n dorladex link show veth-dx >/dev/null 2>&1; then
    ip link add veth-dx type veth peer name veth-dxh
    ip link set veth-dx netns dorladex
    ip link set veth-dxh netns dorladex-hosts
    ip -n dorladex addr add 10.77.0.2/24 dev veth-dx
    ip -n dorladex-hosts addr add $HOSTS_IP/24 dev veth-dxh
    ip -n dorladex link set veth-dx up
    ip -n dorladex-hosts link set veth-dxh up
    ip -n dorladex route add default via $HOSTS_IP
fi

mkdir -p /etc/netns/dorladex
{ echo "127.0.0.1 localhost"; python3 "$HERE/standin.py" --hosts | sed "s/^/$HOSTS_IP /"; } > /etc/netns/dorladex/hosts
echo "nameserver 127.0.0.1" > /etc/netns/dorladex/resolv.conf

if [ ! -f $RUN/server.crt ]; then
    openssl req -x509 -newkey rsa:2048 -nodes -keyout $RUN/ca.key -out $RUN/ca.crt -days 3650 \
        -subj "/CN=DorlaDex stand-in CA" 2>/dev/null
    openssl req -newkey rsa:2048 -nodes -keyout $RUN/server.key -out $RUN/server.csr \
        -subj "/CN=service.vendor.example" 2>/dev/null
    printf "subjectAltName=%s\nbasicConstraints=CA:FALSE\nextendedKeyUsage=serverAuth\n" \
        "$(python3 "$HERE/standin.py" --hosts | sed 's/^/DNS:/' | paste -sd,)" > $RUN/server.ext
    openssl x509 -req -in $RUN/server.csr -CA $RUN/ca.crt -CAkey $RUN/ca.key -CAcreateserial \
        -out $RUN/server.crt -days 3650 -extfile $RUN/server.ext 2>/dev/null
fi
grep -rqsF "$(sed -n 2p $RUN/ca.crt)" /usr/share/.mono/new-certs/Trust/ || cert-sync $RUN/ca.crt >/dev/null
# Also in the user store of this HOME: with the machine store alone, Mono's TLS at times trusts nothing.
grep -rqsF "$(sed -n 2p $RUN/ca.crt)" "$HOME/.config/.mono/new-certs/Trust/" || cert-sync --user $RUN/ca.crt >/dev/null

if ! pgrep -f "stubs/standin.py $RUN" > /dev/null; then
    ip netns exec dorladex-hosts setsid python3 "$HERE/standin.py" $RUN/server.crt $RUN/server.key $RUN/standin.log \
        > $RUN/standin.out 2>&1 < /dev/null &
fi
for i in $(seq 50); do
    ip netns exec dorladex curl -s --cacert $RUN/ca.crt -o /dev/null https://service.vendor.example/ && break
    sleep 0.2
done

# A lock or socket left by an Xvfb that no longer runs does not count.
if [ -z "$DISPLAY" ] && ! grep -qs Xvfb /proc/$(tr -d ' ' 2>/dev/null < /tmp/.X99-lock)/comm; then
    rm -f /tmp/.X99-lock /tmp/.X11-unix/X99
    setsid Xvfb :99 -screen 0 1280x1024x24 -nolisten tcp > $RUN/xvfb.out 2>&1 < /dev/null &
    for i in $(seq 300); do [ -e /tmp/.X11-unix/X99 ] && break; sleep 0.1; done
    [ -e /tmp/.X11-unix/X99 ] || { echo "Xvfb did not start:" >&2; cat $RUN/xvfb.out >&2; exit 1; }
fi
