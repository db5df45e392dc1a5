# Replacement for wexpect (Windows only): spawn hands on to pexpect, reading and writing text.
import pexpect


def spawn(command):
    return pexpect.spawn(command, encoding='utf-8')
