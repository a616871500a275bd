/*
 * Runs all tests one at a time and asserts that two vectors lie within 0.01 of each other.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Check {
	public static void near(Vector3 expected, Vector3 actual) {
		Assert.True((expected - actual).magnitude < 0.01f, "expected " + expected + ", was " + actual);
	}
}
