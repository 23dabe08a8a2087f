using UnityEngine;
using Xunit;

public class ProgressTests : TestBase
{
	[Fact]
	public void MissilesStartAtThreeAndAreSpentNeverBelowZero ()
	{
		Assert.Equal (3, Constants.GetTotalMissile ());
		Constants.SetTotalMissile (-1);
		Assert.Equal (2, Constants.GetTotalMissile ());
		Constants.SetTotalMissile (-5);
		Assert.Equal (0, Constants.GetTotalMissile ());
	}
}
