#!/usr/bin/env python3
"""Stand-in for the AT527 battery meter (a device).

Opens a pseudo-terminal, links it at a serial-port name that Mono's SerialPort lists, and answers
the SCPI commands that the datalogger's ComPort sends, keeping the state that they set. Each
measurement takes the next of the readings given on the command line ("R,V" in ohm and volt),
in turn. SIGUSR1 stands in for the handler's TRIG input: on external trigger with automatic
result sending the meter then sends one reading by itself.

    python3 stubs/meter/at527sim.py [--link /dev/ttyUSB527] [--func RV] 0.012345,3.7012 1.5,3.6998
"""
import argparse
import os
import signal
import sys
import tty

KEYWORDS = [("SYST", "SYSTEM"), ("TERM", "TERMINATOR"), ("DISP", "DISPLAY"), ("PAGE", "PAGE"),
            ("TRIG", "TRIGGER"), ("SOUR", "SOURCE"), ("FETC", "FETCH"), ("AUTO", "AUTO"),
            ("FUNC", "FUNCTION"), ("RES", "RESISTANCE"), ("VOLT", "VOLTAGE"), ("RANG", "RANGE"),
            ("SAMP", "SAMPLE"), ("RATE", "RATE")]
FUNCTIONS = {"RV": "RV", "R": "RESISTANCE", "RES": "RESISTANCE", "RESISTANCE": "RESISTANCE",
             "V": "VOLTAGE", "VOLT": "VOLTAGE", "VOLTAGE": "VOLTAGE"}
# settable nodes: header -> (state key, allowed values, or None for a whole number)
SETTINGS = {"DISP:PAGE": ("page", ["MEAS", "SYST"]), "TRIG:SOUR": ("trigger", ["INT", "EXT", "BUS"]),
            "FETC:AUTO": ("auto", ["ON", "OFF"]), "FUNC": ("func", FUNCTIONS),
            "RES:RANG": ("rrange", None), "VOLT:RANG": ("vrange", None),
            "SAMP:RATE": ("rate", ["SLOW", "MED", "FAST"])}


def short_node(node):
    """The short form of one header node, long or short, in any case; itself when unknown."""
    node = node.upper()
    for short, long in KEYWORDS:
        if node.startswith(short) and long.startswith(node):
            return short
    return node


def mantissa(value):
    """Five significant digits, as the meter shows them."""
    digits = len(str(int(abs(value))))
    return "%.*f" % (max(0, 5 - digits), value)


def format_r(ohm):
    exponent = -3 if abs(ohm) < 1 else (0 if abs(ohm) < 1000 else 3)
    return "%sE%+d" % (mantissa(ohm / 10.0 ** exponent), exponent)


def format_v(volt):
    return "%sE+0" % mantissa(volt)


class Meter:
    def __init__(self, readings, func):
        self.readings = readings
        self.next = 0
        self.state = {"page": "MEAS", "trigger": "INT", "auto": "OFF", "func": func,
                      "rrange": "0", "vrange": "0", "rate": "SLOW"}

    def measure(self):
        r, v = self.readings[self.next % len(self.readings)]
        self.next += 1
        if self.state["func"] == "RESISTANCE":
            return format_r(r)
        if self.state["func"] == "VOLTAGE":
            return format_v(v)
        return format_r(r) + "," + format_v(v)

    def answer(self, line):
        """The reply to one command line, or None."""
        parts = line.strip().split(None, 1)
        if not parts:
            return None
        header, argument = parts[0], (parts[1].strip().upper() if len(parts) > 1 else "")
        query = header.endswith("?")
        header = ":".join(short_node(n) for n in header.rstrip("?").strip(":").split(":"))
        if header == "*IDN" and query:
            return "Stand-in,AT527,SIM00001,1.0.0"
        if header == "SYST:TERM" and query:
            return "LF"
        if header == "FETC" and query:
            return self.measure()
        if header in SETTINGS:
            key, allowed = SETTINGS[header]
            if query:
                return self.state[key]
            if allowed is None and argument.isdigit():
                self.state[key] = argument
            elif allowed is not None and argument in allowed:
                self.state[key] = allowed[argument] if isinstance(allowed, dict) else argument
            else:
                sys.stderr.write("at527sim: bad argument: %s\n" % line.strip())
            return None
        sys.stderr.write("at527sim: unknown command: %s\n" % line.strip())
        return None


def reading(text):
    r, v = text.split(",")
    return float(r), float(v)


def main():
    parser = argparse.ArgumentParser(description="AT527 meter stand-in on a pseudo-terminal")
    parser.add_argument("--link", default="/dev/ttyUSB527", help="serial-port name to link at the terminal")
    parser.add_argument("--func", default="RV", choices=["RV", "RESISTANCE", "VOLTAGE"])
    parser.add_argument("readings", nargs="+", type=reading, metavar="R,V")
    args = parser.parse_args()

    meter = Meter(args.readings, args.func)
    master, slave = os.openpty()
    tty.setraw(slave)
    if os.path.lexists(args.link):
        os.remove(args.link)
    os.symlink(os.ttyname(slave), args.link)

    def trig(signum, frame):
        if meter.state["trigger"] == "EXT" and meter.state["auto"] == "ON":
            os.write(master, (meter.measure() + "\n").encode())

    signal.signal(signal.SIGUSR1, trig)
    signal.signal(signal.SIGTERM, lambda signum, frame: sys.exit(0))
    print("at527sim: meter at %s" % args.link, flush=True)
    pending = b""
    try:
        while True:
            pending += os.read(master, 1024)
            *lines, pending = pending.split(b"\n")
            for line in lines:
                reply = meter.answer(line.decode("ascii", "replace"))
                if reply is not None:
                    os.write(master, (reply + "\n").encode())
    except KeyboardInterrupt:
        pass
    finally:
        os.remove(args.link)


if __name__ == "__main__":
    main()
