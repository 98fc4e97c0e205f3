/*
 * Pins core helper rules: the command-line option parser, Windows-style command-line splitting,
 * event aggregator delivery, argument guards and the critical-exception test. The parser checks
 * cover inline values and values taken from the next argument, case-insensitive names with '/' or
 * '-', a start index that skips leading arguments, and the exact messages collected for bad input.
 */
using System;
using System.Collections.Generic;
using MELRERO.Core;
using MELRERO.Core.Cli;
using MELRERO.Core.Messaging;
using MELRERO.Host.Configuration;
using Xunit;
using CliArgument = MELRERO.Core.Cli.Argument;

namespace Tests.Core {

    public class CoreRulesTests {

        /// <summary>
        /// Records every message it receives so the test can count deliveries; StopListening does
        /// nothing.
        /// </summary>
        private sealed class Listener : IListener<Message> {
            internal readonly List<Message> Received = new List<Message>();
            public void Receive(Message receivedEvent) => Received.Add(receivedEvent);
            public void StopListening() { }
        }

        [Fact]
        public void OptionsTakeValuesInlineOrFromTheNextArgumentAndErrorsAreCollected() {
            String file = null;
            Int32 days = 0;
            Boolean quiet = false;
            var definitions = new[] {
                new CliArgument("f", value => file = value),
                new CliArgument("days", value => { days = value; return null; }),
                new CliArgument("q", () => { quiet = true; return null; })
            };

            // The start index 1 skips 'backup'. '/F:a.zip' and '-Q' match 'f' and 'q' despite case
            // and prefix, and '-days' takes '7' from the next argument and converts it to an
            // integer.
            var parser = new ArgumentParser(definitions, new[] { "backup", "/F:a.zip", "-days", "7", "-Q" }, 1);
            Assert.False(parser.ArgumentErrorsFound);
            Assert.Equal(("a.zip", 7, true), (file, days, quiet));

            // Without a start index, parsing begins at the first argument. Each error is collected
            // in order rather than ending the parse, and the trailing '-f' has no next argument to
            // take.
            parser = new ArgumentParser(definitions, new[] { "-x", "-days", "seven", "-q:1", "stray", "-f" });
            Assert.Equal(new[] {
                "Unknown option '-x'.",
                "Option 'days' requires an integer value, not 'seven'.",
                "Option 'q' does not take a value.",
                "Unexpected argument 'stray'.",
                "Option 'f' requires a value."
            }, parser.ArgumentMessages.Split(new[] { Environment.NewLine }, StringSplitOptions.None));
        }

        [Fact]
        public void ACommandLineSplitsAsWindowsDoes() {
            // The raw input is task "a b" c\"d e\\f "g\\\"h". Quotes keep 'a b' together, and \"
            // gives a literal quote in c"d. Backslashes not followed by a quote stay as they are
            // in e\\f. Three backslashes before a quote give one backslash and a literal quote, so
            // g\\\"h becomes g\"h.
            Assert.Equal(new[] { "task", "a b", "c\"d", "e\\\\f", "g\\\"h" },
                CommandLine.ToArgs("task \"a b\" c\\\"d e\\\\f \"g\\\\\\\"h\""));
        }

        [Fact]
        public void AMessageReachesEachListenerOfItsTypeOrABaseTypeOnce() {
            var aggregator = EventAggregator.CreateDefault();
            var listener = new Listener();
            aggregator.Subscribe<Message>(listener);
            // Subscribing the same listener twice must not double delivery, as the count of 1 and
            // the single received message show.
            aggregator.Subscribe<Message>(listener);

            // The listener is subscribed for the base Message type yet still gets the derived
            // message; Send returns how many listeners it reached.
            Assert.Equal(1, aggregator.Send(new ConfigurationChangedMessage()));
            Assert.IsType<ConfigurationChangedMessage>(Assert.Single(listener.Received));

            aggregator.Unsubscribe(listener);
            // After Unsubscribe, Publish reports zero listeners reached.
            Assert.Equal(0, aggregator.Publish(new ConfigurationChangedMessage()));
        }

        [Fact]
        public void GuardsThrowAndCriticalExceptionsAreTold() {
            Assert.Throws<ArgumentNullException>(() => MELRERO.Core.Argument.NotNull<Object>(null, "x"));
            Assert.Throws<ArgumentException>(() => MELRERO.Core.Argument.NotNullOrEmpty("", "x"));
            Assert.Throws<ArgumentException>(() => MELRERO.Core.Argument.NotEmpty(Guid.Empty, "x"));

            Assert.True(new OutOfMemoryException().IsCritical());
            // An aggregate counts as critical when any inner exception is critical, here the stack
            // overflow.
            Assert.True(new AggregateException(new InvalidOperationException(), new StackOverflowException()).IsCritical());
            // InsufficientMemoryException derives from OutOfMemoryException, yet it is not treated
            // as critical.
            Assert.False(new InsufficientMemoryException().IsCritical());
            Assert.False(new InvalidOperationException().IsCritical());
        }
    }
}
