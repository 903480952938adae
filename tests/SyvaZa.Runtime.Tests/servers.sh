#!/usr/bin/env bash
# Installs, configures and starts the servers the SyvaZa.Runtime tests and example publish to:
# an FTP server (vsftpd, also FTPS: explicit TLS, not forced, with a self-signed certificate made
# here) on 127.0.0.1:2121 and an SSH/SFTP server (openssh-server) on
# 127.0.0.1:2222, both with the local user syvazatest / syvazatest-pw. Safe to run again: each step
# is skipped when already done. Needs root (apt-get, useradd).
set -e
FTP_PORT=2121
SSH_PORT=2222
TEST_USER=syvazatest
TEST_PASSWORD=syvazatest-pw

listening() { ss -ltn 2>/dev/null | grep -q "127.0.0.1:$1 "; }

need=()
command -v vsftpd >/dev/null 2>&1 || [ -x /usr/sbin/vsftpd ] || need+=(vsftpd)
[ -x /usr/sbin/sshd ] || need+=(openssh-server)
command -v ss >/dev/null 2>&1 || need+=(iproute2)
command -v openssl >/dev/null 2>&1 || need+=(openssl)
if [ ${#need[@]} -gt 0 ]; then
  export DEBIAN_FRONTEND=noninteractive
  apt-get -o DPkg::Lock::Timeout=600 update -qq >/dev/null 2>&1 || true
  # policy-rc.d keeps the packages' own services from starting on the standard ports.
  printf '#!/bin/sh\nexit 101\n' > /usr/sbin/policy-rc.d && chmod +x /usr/sbin/policy-rc.d
  apt-get -o DPkg::Lock::Timeout=600 install -y -qq --no-install-recommends "${need[@]}" >/dev/null
  rm -f /usr/sbin/policy-rc.d
fi

if ! id "$TEST_USER" >/dev/null 2>&1; then
  useradd -m -s /bin/bash "$TEST_USER"
fi
echo "$TEST_USER:$TEST_PASSWORD" | chpasswd
mkdir -p "/home/$TEST_USER/remote"
chown -R "$TEST_USER:$TEST_USER" "/home/$TEST_USER"

# FTP: vsftpd, local users, writable, passive ports on loopback; TLS on request (AUTH TLS), without
# the TLS session reuse on data connections that .NET's SslStream can't offer.
if ! listening $FTP_PORT; then
  mkdir -p /var/run/vsftpd/empty
  CERT=/etc/ssl/private/vsftpd-syvaza
  mkdir -p /etc/ssl/private
  [ -s $CERT.pem ] || openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj /CN=127.0.0.1 -keyout $CERT.key -out $CERT.pem 2>/dev/null
  cat > /etc/vsftpd-syvaza.conf <<CONF
listen=YES
listen_ipv6=NO
listen_address=127.0.0.1
listen_port=$FTP_PORT
background=YES
anonymous_enable=NO
local_enable=YES
write_enable=YES
local_umask=022
pasv_enable=YES
pasv_address=127.0.0.1
pasv_min_port=40000
pasv_max_port=40050
port_enable=YES
connect_from_port_20=NO
ftp_data_port=2020
use_localtime=YES
seccomp_sandbox=NO
secure_chroot_dir=/var/run/vsftpd/empty
pam_service_name=vsftpd
userlist_enable=NO
ssl_enable=YES
rsa_cert_file=$CERT.pem
rsa_private_key_file=$CERT.key
force_local_logins_ssl=NO
force_local_data_ssl=NO
require_ssl_reuse=NO
CONF
  /usr/sbin/vsftpd /etc/vsftpd-syvaza.conf
fi

# SFTP: a second sshd with its own config on loopback.
if ! listening $SSH_PORT; then
  mkdir -p /run/sshd
  ssh-keygen -A >/dev/null
  cat > /etc/ssh/sshd_config_syvaza <<CONF
Port $SSH_PORT
ListenAddress 127.0.0.1
PasswordAuthentication yes
KbdInteractiveAuthentication no
UsePAM yes
PermitRootLogin no
AllowUsers $TEST_USER
PidFile /run/sshd-syvaza.pid
Subsystem sftp internal-sftp
CONF
  /usr/sbin/sshd -f /etc/ssh/sshd_config_syvaza
fi

for i in $(seq 1 20); do
  listening $FTP_PORT && listening $SSH_PORT && break
  sleep 0.5
done
listening $FTP_PORT || { echo "FTP server did not start on 127.0.0.1:$FTP_PORT" >&2; exit 1; }
listening $SSH_PORT || { echo "SSH server did not start on 127.0.0.1:$SSH_PORT" >&2; exit 1; }
echo "servers: ftp://127.0.0.1:$FTP_PORT sftp://127.0.0.1:$SSH_PORT user $TEST_USER"
