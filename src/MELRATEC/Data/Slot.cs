/*
 * Extends Container with one ad's image URL, HD value and X/Y integers, all parsed from the feed's
 * "slots" array. The inherited description field holds the ad's target URL, which AdUrl returns.
 * ToString prints that field under the AdUrl label.
 */
using System;

namespace MELRATEC.Data
{
	public class Slot : Container
	{
		private int m_x;
		private int m_y;
		private string m_hd;
		private string m_imgUrl;

		public Slot (string slotId, int updateTime, bool active, string adUrl, string imgUrl, string hd, int x, int y) :
			base (slotId, updateTime, active, adUrl)
		{
			m_imgUrl = imgUrl;
			m_hd = hd;
			m_x = x;
			m_y = y;
		}

		public int X {
			get { return m_x; }
		}

		public int Y {
			get { return m_y; }
		}

		public string AdUrl {
			get { return m_description; }
		}

		public string Hd {
			get { return m_hd; }
		}

		public string ImgUrl {
			get { return m_imgUrl; }
		}

		public override string ToString ()
		{
			return String.Format (
			    "[Slot: SlotId={0}, UpdateTime={1}, Active={2}, AdUrl={3}, ImgUrl={4}, Hd={5}, X={6}, Y={7}]",
			    m_slotId,
			    m_updateTime,
			    m_active,
			    m_description,
			    m_imgUrl,
			    m_hd,
			    m_x,
			    m_y);
		}
	}
}
