/*
 * Checks the order of the collection's events by logging, from each handler, the event name, the
 * item and whether the collection holds that item at that moment, then comparing the whole log.
 * xUnit builds a new instance per test, so the collection and the log start empty each time.
 */
using System;
using System.Collections.Generic;
using melveLia.pSystemClr.ContainerClr;
using Xunit;

namespace tests.Core {
	/// <summary>
	/// The event order the media bin relies on: it checks membership inside the handlers.
	/// </summary>
	public class ContainerCollectionTests {
		readonly ContainerCollection<string> list = new ContainerCollection<string>();
		readonly List<string> log = new List<string>();

		public ContainerCollectionTests() {
			// Contains is called inside the handler to show membership at the moment the event
			// fires: True for ItemInserted means the item is already in.
			list.ItemInserted += (s, e) => log.Add("Inserted " + e.Item + " " + list.Contains(e.Item));
			list.ItemRemoving += (s, e) => log.Add("Removing " + e.Item + " " + list.Contains(e.Item));
			list.ItemRemoved += (s, e) => log.Add("Removed " + e.Item + " " + list.Contains(e.Item));
			list.Modifiled += (s, e) => log.Add("Modifiled " + list.Count);
		}

		[Fact]
		public void AddAndRemoveRaiseItemEventsAroundTheChange() {
			list.Add("a");
			Assert.True(list.Remove("a"));
			// Removing an absent item returns false and, as the expected log shows, raises
			// nothing.
			Assert.False(list.Remove("a"));
			Assert.Equal(new[] { "Inserted a True", "Modifiled 1", "Removing a True", "Removed a False", "Modifiled 0" }, log);
		}

		[Fact]
		public void ClearAndRemoveRangeRaiseEachItemThenOneModifiled() {
			list.Add("a"); list.Add("b"); list.Add("c");
			log.Clear();
			// x is absent, so only c gets item events, followed by a single Modifiled with count
			// 2.
			list.RemoveRange(new[] { "c", "x" });
			list.Clear();
			list.Clear();
			Assert.Equal(new[] { "Removing c True", "Removed c False", "Modifiled 2",
			                     "Removing a True", "Removed a False", "Removing b True", "Removed b False", "Modifiled 0" }, log);
		}

		[Fact]
		public void ExchangeRaisesOnlyModifiled() {
			list.Add("a");
			log.Clear();
			list.Exchange(new[] { "c", "d" });
			Assert.Equal(new[] { "Modifiled 2" }, log);
			Assert.Equal(new[] { "c", "d" }, list);
		}
	}
}
