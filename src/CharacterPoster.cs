/*
 * Shows or blanks 29 wall posters according to the character spawn chances held on a linked
 * CharacterSpawnChanceScript. Every frame, for each index from 0 to 28, it reads one named chance.
 * Wall[i] gets Poster[i] when that chance is 6 or less, and the shared NoPoster material when it
 * is greater. Nothing is cached between frames, so a chance changed elsewhere shows on its wall by
 * the next Update. The order of the checks fixes which character owns each index, so Wall and
 * Poster must be filled in that same order.
 */
using UnityEngine;

public class CharacterPoster : MonoBehaviour
{
	private void Start()
	{
	}

	/// <summary>
	/// The threshold is inclusive: a chance of exactly 6 shows the poster and 6.01 shows NoPoster.
	/// If a chance were NaN, both comparisons would be false and that wall would keep the material
	/// it last had.
	/// </summary>
	private void Update()
	{
		if (this.SpawnChance.PlaytimeSpawnChance <= 6f)
		{
			// Index 0 pairs with the playtime chance, and the same two-way pattern repeats for
			// each index from 1 to 28 below.
			this.Wall[0].material = this.Poster[0];
		}
		else if (this.SpawnChance.PlaytimeSpawnChance > 6f)
		{
			this.Wall[0].material = this.NoPoster;
		}
		if (this.SpawnChance.BullySpawnChance <= 6f)
		{
			this.Wall[1].material = this.Poster[1];
		}
		else if (this.SpawnChance.BullySpawnChance > 6f)
		{
			this.Wall[1].material = this.NoPoster;
		}
		if (this.SpawnChance.ArtsAndCraftersSpawnChance <= 6f)
		{
			this.Wall[2].material = this.Poster[2];
		}
		else if (this.SpawnChance.ArtsAndCraftersSpawnChance > 6f)
		{
			this.Wall[2].material = this.NoPoster;
		}
		if (this.SpawnChance.FirstPrizeSpawnChance <= 6f)
		{
			this.Wall[3].material = this.Poster[3];
		}
		else if (this.SpawnChance.FirstPrizeSpawnChance > 6f)
		{
			this.Wall[3].material = this.NoPoster;
		}
		if (this.SpawnChance.FrankSpawnChance <= 6f)
		{
			this.Wall[4].material = this.Poster[4];
		}
		else if (this.SpawnChance.FrankSpawnChance > 6f)
		{
			this.Wall[4].material = this.NoPoster;
		}
		if (this.SpawnChance.MathChildSpawnChance <= 6f)
		{
			this.Wall[5].material = this.Poster[5];
		}
		else if (this.SpawnChance.MathChildSpawnChance > 6f)
		{
			this.Wall[5].material = this.NoPoster;
		}
		if (this.SpawnChance.SLBSpawnChance <= 6f)
		{
			this.Wall[6].material = this.Poster[6];
		}
		else if (this.SpawnChance.SLBSpawnChance > 6f)
		{
			this.Wall[6].material = this.NoPoster;
		}
		if (this.SpawnChance.ParanoiaSpawnChance <= 6f)
		{
			this.Wall[7].material = this.Poster[7];
		}
		else if (this.SpawnChance.ParanoiaSpawnChance > 6f)
		{
			this.Wall[7].material = this.NoPoster;
		}
		if (this.SpawnChance.TEXESpawnChance <= 6f)
		{
			this.Wall[8].material = this.Poster[8];
		}
		else if (this.SpawnChance.TEXESpawnChance > 6f)
		{
			this.Wall[8].material = this.NoPoster;
		}
		if (this.SpawnChance.ZachSpawnChance <= 6f)
		{
			this.Wall[9].material = this.Poster[9];
		}
		else if (this.SpawnChance.ZachSpawnChance > 6f)
		{
			this.Wall[9].material = this.NoPoster;
		}
		if (this.SpawnChance.PhontySpawnChance <= 6f)
		{
			this.Wall[10].material = this.Poster[10];
		}
		else if (this.SpawnChance.PhontySpawnChance > 6f)
		{
			this.Wall[10].material = this.NoPoster;
		}
		if (this.SpawnChance.JakcSpawnChance <= 6f)
		{
			this.Wall[11].material = this.Poster[11];
		}
		else if (this.SpawnChance.JakcSpawnChance > 6f)
		{
			this.Wall[11].material = this.NoPoster;
		}
		if (this.SpawnChance.NoirBaldiSpawnChance <= 6f)
		{
			this.Wall[12].material = this.Poster[12];
		}
		else if (this.SpawnChance.NoirBaldiSpawnChance > 6f)
		{
			this.Wall[12].material = this.NoPoster;
		}
		if (this.SpawnChance.LoganSpawnChance <= 6f)
		{
			this.Wall[13].material = this.Poster[13];
		}
		else if (this.SpawnChance.LoganSpawnChance > 6f)
		{
			this.Wall[13].material = this.NoPoster;
		}
		if (this.SpawnChance.SlappyMcBelterzSpawnChance <= 6f)
		{
			this.Wall[14].material = this.Poster[14];
		}
		else if (this.SpawnChance.SlappyMcBelterzSpawnChance > 6f)
		{
			this.Wall[14].material = this.NoPoster;
		}
		if (this.SpawnChance.SnippyScissorsonSpawnChance <= 6f)
		{
			this.Wall[15].material = this.Poster[15];
		}
		else if (this.SpawnChance.SnippyScissorsonSpawnChance > 6f)
		{
			this.Wall[15].material = this.NoPoster;
		}
		if (this.SpawnChance.IvyTomsonSpawnChance <= 6f)
		{
			this.Wall[16].material = this.Poster[16];
		}
		else if (this.SpawnChance.IvyTomsonSpawnChance > 6f)
		{
			this.Wall[16].material = this.NoPoster;
		}
		if (this.SpawnChance.WallaceGarmanSpawnChance <= 6f)
		{
			this.Wall[17].material = this.Poster[17];
		}
		else if (this.SpawnChance.WallaceGarmanSpawnChance > 6f)
		{
			this.Wall[17].material = this.NoPoster;
		}
		if (this.SpawnChance.JasperSpawnChance <= 6f)
		{
			this.Wall[18].material = this.Poster[18];
		}
		else if (this.SpawnChance.JasperSpawnChance > 6f)
		{
			this.Wall[18].material = this.NoPoster;
		}
		if (this.SpawnChance.ABMSpawnChance <= 6f)
		{
			this.Wall[19].material = this.Poster[19];
		}
		else if (this.SpawnChance.ABMSpawnChance > 6f)
		{
			this.Wall[19].material = this.NoPoster;
		}
		if (this.SpawnChance.DelilahDazzleSpawnChance <= 6f)
		{
			this.Wall[20].material = this.Poster[20];
		}
		else if (this.SpawnChance.DelilahDazzleSpawnChance > 6f)
		{
			this.Wall[20].material = this.NoPoster;
		}
		if (this.SpawnChance.MrNiceGuySpawnChance <= 6f)
		{
			this.Wall[21].material = this.Poster[21];
		}
		else if (this.SpawnChance.MrNiceGuySpawnChance > 6f)
		{
			this.Wall[21].material = this.NoPoster;
		}
		if (this.SpawnChance.MrMixSpawnChance <= 6f)
		{
			this.Wall[22].material = this.Poster[22];
		}
		else if (this.SpawnChance.MrMixSpawnChance > 6f)
		{
			this.Wall[22].material = this.NoPoster;
		}
		if (this.SpawnChance.DoggosSpawnChance <= 6f)
		{
			this.Wall[23].material = this.Poster[23];
		}
		else if (this.SpawnChance.DoggosSpawnChance > 6f)
		{
			this.Wall[23].material = this.NoPoster;
		}
		if (this.SpawnChance.TreySpawnChance <= 6f)
		{
			this.Wall[24].material = this.Poster[24];
		}
		else if (this.SpawnChance.TreySpawnChance > 6f)
		{
			this.Wall[24].material = this.NoPoster;
		}
		if (this.SpawnChance.MockingGuySpawnChance <= 6f)
		{
			this.Wall[25].material = this.Poster[25];
		}
		else if (this.SpawnChance.MockingGuySpawnChance > 6f)
		{
			this.Wall[25].material = this.NoPoster;
		}
		if (this.SpawnChance.TheTestSpawnChance <= 6f)
		{
			this.Wall[26].material = this.Poster[26];
		}
		else if (this.SpawnChance.TheTestSpawnChance > 6f)
		{
			this.Wall[26].material = this.NoPoster;
		}
		if (this.SpawnChance.TallymarksUndersimSpawnChance <= 6f)
		{
			this.Wall[27].material = this.Poster[27];
		}
		else if (this.SpawnChance.TallymarksUndersimSpawnChance > 6f)
		{
			this.Wall[27].material = this.NoPoster;
		}
		// Index 28 is the last pair, so the early return after it skips nothing.
		if (this.SpawnChance.ThirtyOnePSpawnChance <= 6f)
		{
			this.Wall[28].material = this.Poster[28];
			return;
		}
		if (this.SpawnChance.ThirtyOnePSpawnChance > 6f)
		{
			this.Wall[28].material = this.NoPoster;
		}
	}

	/// <summary>
	/// One material shared by every wall whose character is over the threshold.
	/// </summary>
	public Material NoPoster;

	/// <summary>
	/// Every check dereferences this, so it must be assigned before the first Update runs.
	/// </summary>
	public CharacterSpawnChanceScript SpawnChance;

	/// <summary>
	/// Sized for indices 0 to 28. If the inspector assigns an array with fewer entries, the first
	/// check past its end throws, and the walls after it are left as they were.
	/// </summary>
	public MeshRenderer[] Wall = new MeshRenderer[29];

	/// <summary>
	/// Poster[i] is the material shown on Wall[i], so both arrays share one ordering.
	/// </summary>
	public Material[] Poster = new Material[29];
}
