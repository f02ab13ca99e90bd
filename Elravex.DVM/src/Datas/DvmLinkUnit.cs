/*
 * DvmData subtype with four settable properties, each tagged through DvmProperty with a Tag equal
 * to its own member name.
 */
namespace Elravex.DVM.Datas
{
	public class DvmLinkUnit : DvmData
	{
		[DvmProperty(Tag = "sameLevel")]
		public bool sameLevel { get; set; }

		[DvmProperty(Tag = "tp")]
		public string tp { get; set; }

		[DvmProperty(Tag = "core")]
		public int core { get; set; }

		[DvmProperty(Tag = "isFcuIFModule")]
		public bool isFcuIFModule { get; set; }
	}
}
