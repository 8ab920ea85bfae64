#!/usr/bin/env python3
# Stand-in for the network's FSD server: prints every line a client sends, sends each line typed on standard input (or read from --file) to the clients, and answers a METAR request ($AX...:METAR:<icao>) with the METAR given on the command line. It plays none of a real server's rules.
import argparse
import socket
import sys
import threading

parser = argparse.ArgumentParser(description='Plain FSD line server on 127.0.0.1.')
parser.add_argument('metar', help='METAR text sent in answer to every weather request')
parser.add_argument('--port', type=int, default=6809)
parser.add_argument('--file', help='send the lines of this file to each client as it connects, instead of reading standard input')
args = parser.parse_args()
clients = []


def send(conn, line):
    conn.sendall((line.rstrip('\r\n') + '\r\n').encode('utf-8'))


def serve(conn):
    if args.file:
        with open(args.file, encoding='utf-8') as f:
            for line in f:
                send(conn, line)
    for raw in conn.makefile('rb'):
        line = raw.decode('utf-8', 'replace').rstrip('\r\n')
        print(line, flush=True)
        fields = line[3:].split(':')
        if line.startswith('$AX') and len(fields) > 3 and fields[2] == 'METAR':
            send(conn, '$AR%s:%s:METAR:%s' % (fields[1], fields[0], args.metar))
    clients.remove(conn)
    conn.close()


def read_stdin():
    for line in iter(sys.stdin.readline, ""):
        for conn in list(clients):
            send(conn, line)


server = socket.create_server(('127.0.0.1', args.port))
if not args.file:
    threading.Thread(target=read_stdin, daemon=True).start()
while True:
    conn, _ = server.accept()
    clients.append(conn)
    threading.Thread(target=serve, args=(conn,), daemon=True).start()
