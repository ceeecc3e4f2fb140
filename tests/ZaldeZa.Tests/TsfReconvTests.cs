/*
 * Checks that kana-to-kanji conversion puts the input kana first in the candidate list, then
 * dictionary candidates, and returns the kana alone for a reading the dictionary lacks.
 */
using System.Collections.Generic;
using Xunit;

namespace ZaldeZa.Tests
{
	/// <summary>
	/// かな漢字変換 (TsfReconvComponent → 004 TsfReconv → SKK 辞書) のテスト
	/// </summary>
	public class TsfReconvTests
	{
		/// <summary>
		/// かなが先頭、続いて辞書の候補が返る
		/// </summary>
		[Fact]
		public void KanaFirstThenDictionaryCandidates()
		{
			using (ZaldeZa.Core.TsfReconvComponent reconv = new ZaldeZa.Core.TsfReconvComponent())
			{
				// The component is disposed by the using block after each lookup.
				List<string> list = reconv.GetCandidateList("かんじ");
				Assert.Equal("かんじ", list[0]);
				Assert.Contains("漢字", list);
			}
		}

		/// <summary>
		/// 辞書に無い読みはかなだけが返る
		/// </summary>
		[Fact]
		public void UnknownReadingGivesKanaOnly()
		{
			using (ZaldeZa.Core.TsfReconvComponent reconv = new ZaldeZa.Core.TsfReconvComponent())
			{
				Assert.Equal(new List<string> { "ぬぬぬぬ" }, reconv.GetCandidateList("ぬぬぬぬ"));
			}
		}
	}
}
