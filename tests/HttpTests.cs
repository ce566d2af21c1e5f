/*
 * Runs the http scene against a local key-value server and checks the single line it logs: the
 * value, the HTTP error, or a time-out counted in game frames. Each test gets its own instance, so
 * its own captured console log.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using Xunit;

public class HttpTests {
	readonly StringWriter log = new StringWriter();

	public HttpTests() {
		Console.SetOut(log);
	}

	static int FreePort() {
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		return port;
	}

	// Runs the http scene in real time until something is logged, at most 5 s of game time.
	string Ask(string key) {
		int port = FreePort();
		using HttpListener daemon = Daemon.Start(port, new Dictionary<string, string> { { "key1", "hello" } });
		Scenes.Build(new[] { "http", "http://127.0.0.1:" + port + "/daemon.cgi?a=get&k=" + key });
		for (int i = 0; i < 300 && log.ToString() == string.Empty; i++) {
			PlayerLoop.Frame();
			Thread.Sleep(16);
		}
		return log.ToString();
	}

	[Fact]
	public void LogsTheValueOfKey1() {
		Assert.Equal("hello\n", Ask("key1"));
	}

	[Fact]
	public void LogsTheErrorForAKeyNotHeld() {
		Assert.Equal("404 Not Found\n", Ask("nokey"));
	}

	[Fact]
	public void LogsTimeOutAfterFiveSecondsOfGameTimeWhenTheServerNeverAnswers() {
		// Started but never read from, so the request gets no answer and only the game clock can
		// end the wait.
		TcpListener silent = new TcpListener(IPAddress.Loopback, 0);
		silent.Start();
		Scenes.Build(new[] { "http", "http://127.0.0.1:" + ((IPEndPoint)silent.LocalEndpoint).Port + "/daemon.cgi?a=get&k=key1" });
		for (int i = 0; i < 300; i++)
			PlayerLoop.Frame();
		Assert.Equal(string.Empty, log.ToString());
		// Frame 301 is the first past 300 / 60 = 5 s of game time; the next frame checks that
		// TimeOut is logged just once.
		PlayerLoop.Frame();
		Assert.Equal("TimeOut\n", log.ToString());
		PlayerLoop.Frame();
		Assert.Equal("TimeOut\n", log.ToString());
		silent.Stop();
	}
}
