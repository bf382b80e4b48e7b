# SMTP server for the mail tests: Debian's aiosmtpd on 127.0.0.1, which takes mail only after STARTTLS
# and a login with the one user it is given. Each mail it takes becomes one JSON line in the output file.
# Usage: python3 smtp_sink.py port cert.pem key.pem user password output.jsonl   (stops when stdin closes)
import base64, email, email.policy, json, logging, ssl, sys
from aiosmtpd.controller import Controller
from aiosmtpd.smtp import AuthResult

port, cert, key, user, password, output = sys.argv[1:7]
logging.getLogger('mail.log').setLevel(logging.ERROR)  # aiosmtpd warns of its own deprecated login_data


class Sink:
    async def handle_DATA(self, server, session, envelope):
        msg = email.message_from_bytes(envelope.content, policy=email.policy.default)
        body = msg.get_body(('plain',))
        entry = {'Sender': envelope.mail_from, 'Recipients': envelope.rcpt_tos, 'To': str(msg['To']), 'Cc': str(msg['Cc'] or ''),
                 'Subject': str(msg['Subject']), 'Body': body.get_content() if body else '',
                 'Attachments': [{'Name': p.get_filename(), 'Type': p.get_content_type(),
                                  'Data': base64.b64encode(p.get_payload(decode=True)).decode()} for p in msg.iter_attachments()]}
        with open(output, 'a') as f:
            f.write(json.dumps(entry) + '\n')
        return '250 OK'


def authenticate(server, session, envelope, mechanism, data):
    ok = data.login.decode() == user and data.password.decode() == password
    return AuthResult(success=ok, auth_data=data if ok else None)


context = ssl.create_default_context(ssl.Purpose.CLIENT_AUTH)
context.load_cert_chain(cert, key)
# Mono's SmtpClient speaks TLS 1.0 only, which OpenSSL 3 allows at security level 0 alone
context.minimum_version = ssl.TLSVersion.TLSv1
context.set_ciphers('DEFAULT:@SECLEVEL=0')
controller = Controller(Sink(), hostname='127.0.0.1', port=int(port), tls_context=context, require_starttls=True,
                        authenticator=authenticate, auth_required=True)
controller.start()
sys.stdin.read()
controller.stop()
