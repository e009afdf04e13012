# Builds the datalogger and the stand-ins in stubs/, runs the tests, starts the program with the meter stand-in.
STUBS := $(CURDIR)/stubs
RUN_ENV := MONO_IOMAP=all LD_PRELOAD=$(STUBS)/libptyshim.so LD_LIBRARY_PATH=$(STUBS)
LIBS := $(STUBS)/libptyshim.so $(STUBS)/libuser32.so
PORT ?= /dev/ttyUSB527
METER ?= 0.012345,3.7012 1.5,3.6998

.PHONY: build test start

$(STUBS)/libptyshim.so: stubs/ptyshim.c
	gcc -shared -fPIC -Wall -o $@ $< -ldl

$(STUBS)/libuser32.so: stubs/user32.c
	gcc -shared -fPIC -Wall -o $@ $<

build: $(LIBS)
	dotnet build src/AT527.csproj

test: $(LIBS)
	$(RUN_ENV) xvfb-run -a -s "-screen 0 1280x1100x24" dotnet test tests/AT527.Tests

start: build
	python3 stubs/meter/at527sim.py --link $(PORT) $(METER) & sim=$$!; sleep 1; \
	$(RUN_ENV) mono src/bin/Debug/net48/AT527.exe; kill $$sim
