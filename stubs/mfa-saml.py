# Stand-in for the mfa-saml.py sign-in script: asks what PythonHelper answers; signs in nowhere.
input('Username: ')
input('Password: ')
input('Press Enter to send the MFA push: ')
print('1) ReadOnly\n2) Developer')
input('Selection: ')
