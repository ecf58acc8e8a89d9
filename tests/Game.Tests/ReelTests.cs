/*
 * Spins a nine-column reel control and checks where it stops. Fill gives each column eight items
 * placed 130 units apart, and Spin names one target per column, starts the movement, and steps
 * frames until GameOver is set. Each target must come to rest at y 0. ChongZhi then lays every
 * column out again around its target, and a second spin still lands on the new targets.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class ReelTests
{
	const int Items = 8;

	static List<GameObject>[] Fill(XiaLuoControl reels)
	{
		List<GameObject>[] columns = new List<GameObject>[9];
		for (int c = 0; c < 9; c++)
		{
			columns[c] = new List<GameObject>();
			for (int i = 0; i < Items; i++)
			{
				GameObject item = new GameObject("item" + i);
				item.transform.parent = reels.transform;
				item.transform.localPosition = new Vector3(0, 130 * i, 0);
				columns[c].Add(item);
				// Columns passed to Add_Obj are numbered from 1.
				reels.Add_Obj(c + 1, item, Items);
			}
		}
		return columns;
	}

	static void Spin(XiaLuoControl reels, int[] targets)
	{
		// TarGet is called once per column in column order, so targets[c] is the item that column
		// c must stop on.
		foreach (int t in targets) reels.TarGet("item" + t);
		reels.GameOver = false;
		reels.isMove = true;
		// Capped at 3000 frames, so a reel that never stops fails the asserts instead of hanging.
		for (int frame = 0; frame < 3000 && !reels.GameOver; frame++) Frames.Step();
		Assert.True(reels.GameOver);
		Assert.False(reels.isMove);
	}

	[Fact]
	public void ColumnsSpinAndStopWithEachTargetAtZeroThenLayOutAgain()
	{
		Frames.Reset();
		XiaLuoControl reels = new GameObject("Reels").AddComponent<XiaLuoControl>();
		Frames.Step();
		List<GameObject>[] columns = Fill(reels);
		int[] targets = { 0, 1, 2, 3, 4, 5, 6, 7, 3 };
		Spin(reels, targets);
		for (int c = 0; c < 9; c++)
			Assert.Equal(0f, columns[c][targets[c]].transform.localPosition.y, 3);

		reels.ChongZhi(1000, 400, 100, 1);
		// After ChongZhi(1000, 400, 100, 1), items sit 100 apart from -100 to 600, with the target
		// at 0.
		float[] expected = Enumerable.Range(-1, Items).Select(i => 100f * i).ToArray();
		for (int c = 0; c < 9; c++)
		{
			Assert.Equal(0f, columns[c][targets[c]].transform.localPosition.y);
			Assert.Equal(expected, columns[c].Select(g => g.transform.localPosition.y).OrderBy(y => y).ToArray());
		}

		int[] next = { 7, 6, 5, 4, 3, 2, 1, 0, 0 };
		Spin(reels, next);
		for (int c = 0; c < 9; c++)
			Assert.Equal(0f, columns[c][next[c]].transform.localPosition.y, 3);
	}
}
