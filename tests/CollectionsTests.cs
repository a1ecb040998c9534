/*
 * Tests ToList<T> on an ArrayList: ints come back in their order, and a string among them throws
 * InvalidCastException.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Xunit;

public class CollectionsTests
{
	[Fact]
	public void ToListCastsEachElementAndThrowsOnAnotherType()
	{
		Assert.Equal(new List<int> { 3, 1, 2 }, new ArrayList { 3, 1, 2 }.ToList<int>());
		Assert.Throws<InvalidCastException>(() => new ArrayList { 1, "two" }.ToList<int>());
	}
}
