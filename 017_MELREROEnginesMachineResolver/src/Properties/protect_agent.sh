printf '%s\n' '
# Discovery of a Unix machine for the machine resolver: prints KEY=VALUE lines
# (HOSTNAME, DOMAINNAME, FAMILY, ARCHITECTURE, RELEASE, VENDOR) that the console parses.
h=$(hostname 2>/dev/null | cut -d. -f1)
d=$(hostname -d 2>/dev/null)
[ -z "$d" ] && d=$(domainname 2>/dev/null)
[ "$d" = "(none)" ] && d=""
case "$(uname -s)" in
  Linux) f=linux ;;
  HP-UX) f=hpux ;;
  AIX) f=aix ;;
  Darwin) f=mac ;;
  SunOS) f=sunos ;;
  *) f=$(uname -s) ;;
esac
m=$(uname -m)
case "$m" in
  x86_64|amd64) a="$m" ;;
  ppc*|powerpc*) a=ppc ;;
  sun4*|sparc*) a=sparc ;;
  *) [ "$f" = aix ] && a=ppc || a="$m" ;;
esac
r=$(uname -r)
v=$(uname -s)
if [ -r /etc/os-release ]; then
  v=$(. /etc/os-release; echo "$ID")
  r=$(. /etc/os-release; echo "${VERSION_ID:-$(uname -r)}")
elif [ "$f" = mac ]; then
  v=apple
  r=$(sw_vers -productVersion 2>/dev/null || uname -r)
fi
echo "HOSTNAME=$h"
echo "DOMAINNAME=$d"
echo "FAMILY=$f"
echo "ARCHITECTURE=$a"
echo "RELEASE=$r"
echo "VENDOR=$v"
'
