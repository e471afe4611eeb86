/*
 * Bullet kinds: ppBulletNone is 0, so implicit members run to ppBulletPicture at 3.
 */
using System;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.PowerPoint
{
	[Guid("66B3A5BE-C68B-42E2-8EF9-A5BD49AF516B")]
	public enum PpBulletType
	{
		ppBulletMixed = -2,
		ppBulletNone = 0,
		ppBulletUnnumbered,
		ppBulletNumbered,
		ppBulletPicture
	}
}
