#!/bin/bash
# メール試験用のローカルサーバーを立てる (Debian 12, root で実行)。
# postfix: 127.0.0.1:5870 (STARTTLS + AUTH、宛先ドメイン localhost は LMTP で dovecot へ)
# dovecot: POP3S 127.0.0.1:9950、LMTP 2424、認証 12345、利用者 test@localhost / secret
# 証明書はローカル CA (Mono にも信頼させる) が署名した localhost 用。二度目の実行では設定を書き直して再起動する。
set -e
DIR=${ZALDEZA_MAIL_DIR:-/var/lib/zaldeza-mail}
export DEBIAN_FRONTEND=noninteractive

# パッケージ
need=""
for p in postfix dovecot-pop3d dovecot-lmtpd ca-certificates-mono openssl; do
	dpkg -s "$p" >/dev/null 2>&1 || need="$need $p"
done
if [ -n "$need" ]; then
	echo "postfix postfix/main_mailer_type select No configuration" | debconf-set-selections
	apt-get update -q
	apt-get install -y -q --no-install-recommends $need
fi

# ローカル CA と localhost の証明書
mkdir -p "$DIR/run" "$DIR/home"
if [ ! -s "$DIR/ca.pem" ]; then
	openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj "/CN=ZaldeZa Test CA" \
		-addext "basicConstraints=critical,CA:TRUE" -addext "keyUsage=critical,keyCertSign,cRLSign" \
		-keyout "$DIR/ca.key" -out "$DIR/ca.pem"
	rm -f "$DIR/cert.pem"
fi
if [ ! -s "$DIR/cert.pem" ]; then
	openssl req -newkey rsa:2048 -nodes -subj "/CN=localhost" -keyout "$DIR/key.pem" -out "$DIR/cert.csr"
	printf 'basicConstraints=CA:FALSE\nkeyUsage=digitalSignature,keyEncipherment\nextendedKeyUsage=serverAuth\nsubjectAltName=DNS:localhost,IP:127.0.0.1\n' > "$DIR/cert.ext"
	openssl x509 -req -days 3650 -in "$DIR/cert.csr" -CA "$DIR/ca.pem" -CAkey "$DIR/ca.key" -CAcreateserial \
		-extfile "$DIR/cert.ext" -out "$DIR/cert.pem"
fi
chmod 600 "$DIR/ca.key" "$DIR/key.pem"
cp "$DIR/ca.pem" /usr/local/share/ca-certificates/zaldeza-test-ca.crt
update-ca-certificates >/dev/null
cert-sync --quiet /etc/ssl/certs/ca-certificates.crt

# dovecot
chown dovecot:dovecot "$DIR/home"
echo "test@localhost:{PLAIN}secret:$(id -u dovecot):$(id -g dovecot)::$DIR/home" > "$DIR/passwd"
cat > "$DIR/dovecot.conf" <<CONF
base_dir = $DIR/run
state_dir = $DIR/run
log_path = $DIR/dovecot.log
protocols = pop3 lmtp
listen = 127.0.0.1
ssl = yes
ssl_cert = <$DIR/cert.pem
ssl_key = <$DIR/key.pem
auth_mechanisms = plain login
disable_plaintext_auth = no
mail_location = maildir:~/Maildir
first_valid_uid = 1
default_internal_user = dovecot
default_login_user = dovenull
passdb {
  driver = passwd-file
  args = $DIR/passwd
}
userdb {
  driver = passwd-file
  args = $DIR/passwd
}
service pop3-login {
  inet_listener pop3 {
    port = 0
  }
  inet_listener pop3s {
    port = 9950
    ssl = yes
  }
}
service lmtp {
  inet_listener lmtp {
    address = 127.0.0.1
    port = 2424
  }
}
service auth {
  inet_listener {
    address = 127.0.0.1
    port = 12345
  }
}
CONF
if [ -s "$DIR/run/master.pid" ] && kill -0 "$(cat "$DIR/run/master.pid")" 2>/dev/null; then
	pid=$(cat "$DIR/run/master.pid")
	dovecot -c "$DIR/dovecot.conf" stop
	while kill -0 "$pid" 2>/dev/null; do sleep 0.2; done
fi
dovecot -c "$DIR/dovecot.conf" </dev/null >>"$DIR/start.log" 2>&1

# postfix
[ -f /etc/postfix/master.cf ] || cp /usr/share/postfix/master.cf.dist /etc/postfix/master.cf
cat > /etc/postfix/main.cf <<CONF
compatibility_level = 3.6
myhostname = localhost
mydestination =
alias_maps =
alias_database =
inet_interfaces = loopback-only
inet_protocols = ipv4
virtual_mailbox_domains = localhost
virtual_transport = lmtp:inet:127.0.0.1:2424
smtpd_tls_cert_file = $DIR/cert.pem
smtpd_tls_key_file = $DIR/key.pem
smtpd_tls_security_level = may
smtpd_sasl_auth_enable = yes
smtpd_sasl_type = dovecot
smtpd_sasl_path = inet:127.0.0.1:12345
smtpd_relay_restrictions = permit_sasl_authenticated, reject_unauth_destination
maillog_file = /var/log/postfix.log
CONF
if ! grep -q '^127.0.0.1:5870 ' /etc/postfix/master.cf; then
	sed -i 's/^smtp \( *\)inet /#&/' /etc/postfix/master.cf
	echo '127.0.0.1:5870 inet n - n - - smtpd' >> /etc/postfix/master.cf
fi
postfix status 2>/dev/null && postfix stop
while postfix status 2>/dev/null; do sleep 0.2; done
postfix start </dev/null >>"$DIR/start.log" 2>&1

# 待ち受けを確かめる
for port in 5870 9950; do
	i=0
	until (exec 3<>/dev/tcp/127.0.0.1/$port) 2>/dev/null; do
		i=$((i + 1)); [ $i -lt 30 ] || { echo "port $port not listening (see $DIR/start.log)" >&2; exit 1; }
		sleep 1
	done
done
echo "mail servers ready: SMTP 127.0.0.1:5870, POP3S 127.0.0.1:9950, test@localhost / secret"
