/*
 * Front end for packaging a folder for distribution and restoring it. Packaging zips the source
 * folder to a temporary archive, splits it into numbered segment files, deletes the archive and
 * returns the manifest. UnPackaging rejoins the segments listed in a manifest into an archive,
 * extracts it and then deletes it. The compress, uncompress, split and composite steps are also
 * public, and every zip operation goes through the IZipPackaging returned by GetZipPackaging.
 */
using TelleRio.Support.Packaging.Segment;
using TelleRio.Support.Packaging.Util;
using TelleRio.Support.Packaging.Division;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using System.Security.Cryptography;
using TelleRio.Support.Packaging.Package;
using TelleRio.Support.Packaging.Zip;
using TelleRio.Support.Packaging.Zip.SharpZipLib;

namespace TelleRio.Support.Packaging
{
    public class FSPackaging
    {
        public FSPackaging()
        {

        }

        /// <summary>
        /// A new SharpZipPackaging is created on every call; this is the one place that picks the
        /// zip implementation.
        /// </summary>
        private IZipPackaging GetZipPackaging()
        {
            return new SharpZipPackaging();
        }

        /// <summary>
        /// 压缩包
        /// </summary>
        /// <remarks>目标文件已存在时，抛出异常</remarks>
        /// <param name="srcDirPath"></param>
        ///<param name="destFilePath"></param>

        public void CompressPackage(string srcDirPath, string destFilePath, PathMapping pathMapping = null, string password = null)
        {
            // Only subfolders of the source go into the archive, as CompressDir walks subfolders
            // alone. The plain Exception for an existing target keeps an archive from being
            // overwritten.
            if (!Directory.Exists(srcDirPath))
                throw new DirectoryNotFoundException(srcDirPath);
            if (File.Exists(destFilePath))
                throw new Exception(string.Format("文件'{0}'已存在", destFilePath));

            var zipFileInfo = new FileInfo(destFilePath);
            var zipDirInfo = new DirectoryInfo(srcDirPath);

            var zip = GetZipPackaging();
            zip.CompressDir(
                zipFileInfo,
                zipDirInfo,
                ZipPackagingCompressSetting.Default(),
                pathMapping,
                password
                );
        }

        public void CompressPackageAndFile(string srcDirPath, string destFilePath, PathMapping pathMapping = null, string password = null)
        {
            // Unlike CompressPackage, this also archives files lying directly in the source
            // folder.
            if (!Directory.Exists(srcDirPath))
                throw new DirectoryNotFoundException(srcDirPath);
            if (File.Exists(destFilePath))
                throw new Exception(string.Format("文件'{0}'已存在", destFilePath));

            var zipFileInfo = new FileInfo(destFilePath);
            var zipDirInfo = new DirectoryInfo(srcDirPath);

            var zip = GetZipPackaging();
            zip.CompressDirAndFile(
                zipFileInfo,
                zipDirInfo,
                ZipPackagingCompressSetting.Default(),
                pathMapping,
                password
                );
        }

        /// <summary>
        /// 解压包
        /// </summary>
        /// <remarks>必须将setting.IncludePackageName指定为false</remarks>
        /// <param name="srcFilePath"></param>
        /// <param name="destDirPath"></param>
        /// <param name="setting"></param>
        public void UnCompressPackage(string srcFilePath, string destDirPath, ZipPackagingUncompressSetting setting, string password = null)
        {
            // Both the target folder and the archive must already exist; the target folder is not
            // created here.
            if (!Directory.Exists(destDirPath))
                throw new DirectoryNotFoundException(destDirPath);
            if (!File.Exists(srcFilePath))
                throw new FileNotFoundException(srcFilePath);

            var zip = GetZipPackaging();
            zip.Uncompress(
                new FileInfo(srcFilePath),
                new DirectoryInfo(destDirPath),
                setting,
                password
                );
        }

        public void UnCompressPackage(string srcFilePath, string destDirPath, string password = null)
        {
            if (!Directory.Exists(destDirPath))
                throw new DirectoryNotFoundException(destDirPath);
            if (!File.Exists(srcFilePath))
                throw new FileNotFoundException(srcFilePath);

            var zip = GetZipPackaging();
            // Default settings extract into a subfolder named after the archive file, so data.zip
            // goes into destDirPath\data.
            zip.Uncompress(
                new FileInfo(srcFilePath),
                new DirectoryInfo(destDirPath),
                ZipPackagingUncompressSetting.Default(),
                password
                );
        }


        /// <summary>
        /// 拆分文件
        /// </summary>
        /// <remarks>目标文件将会被覆盖</remarks>
        /// <param name="srcFilePath"></param>
        /// <param name="destDirPath"></param>
        /// <param name="segmentCount"></param>
        /// <returns></returns>
        public DataPackageDivideList SplitPackage(string srcFilePath, string destDirPath, int segmentCount)
        {
            //创建包
            DataPackageBase package = new FileDataPackage(srcFilePath);

            //创建包管理
            var result = new DataPackageDivideList(package.GetName());

            //将分片
            var segments = new List<DataSegmentBase>();
            // Sequences run from 1 to segmentCount, so name "data" and a count of 3 give
            // data_1.ds, data_2.ds and data_3.ds in destDirPath. A count of zero or less yields an
            // empty manifest and an empty segment list.
            for (int i = 0; i < segmentCount; i++)
            {
                var seq = i + 1;
                var segName = FileDataSegment.FormatFileName(package.GetName(), seq);

                var path = Path.Combine(destDirPath, segName);
                segments.Add(new FileDataSegment(path));

                // package.GetCheck() is called on every pass and stored in every entry, so all
                // entries carry the whole package's check rather than a check of their own
                // segment.
                result.ListEntries.Add(new DataPackageDivideListEntry(segName, package.GetCheck(), string.Empty));
            }

            var defaultPackageDivider = new DataPackageDivider();
            // The segment list and the manifest are built in the same loop, so list position
            // matches sequence number.
            defaultPackageDivider.Split(package, segments);

            return result;
        }


        /// <summary>
        /// 合并文件
        /// </summary>
        /// <remarks>目标文件将会被覆盖</remarks>
        /// <param name="srcDirPath"></param>
        /// <param name="destFilePath"></param>
        /// <param name="packageDivideList"></param>
        public void CompositePackage(string srcDirPath, string destFilePath, DataPackageDivideList packageDivideList)
        {
            //创建包
            DataPackageBase package = new FileDataPackage(destFilePath);

            //将分片
            var segments = new List<DataSegmentBase>();
            // Segments are handed to the divider in manifest order, which is the order
            // SplitPackage wrote the entries.
            foreach (var pde in packageDivideList.ListEntries)
            {
                var path = Path.Combine(srcDirPath, pde.SegmentName);
                segments.Add(new FileDataSegment(path));
            }

            var defaultPackageDivider = new DataPackageDivider();
            defaultPackageDivider.Composite(package, segments);
        }

        /// <summary>
        /// 打包
        /// </summary>
        /// <remarks>
        /// 1.自动创建目标目录
        /// 2.自动删除目标包文件
        /// </remarks>
        /// <param name="srcDirPath"></param>
        /// <param name="destDirPath"></param>
        /// <returns></returns>
        public DataPackageDivideList Packaging(string srcDirPath, string destDirPath, string packageName, int segmentCount, PathMapping pathMapping = null)
        {
            //创建目录
            if (!Directory.Exists(destDirPath))
                Directory.CreateDirectory(destDirPath);

            //生成包
            var packageFilePath = Path.Combine(destDirPath, ZipPackagingBase.FormatFileName(packageName));

            //删除包
            if (File.Exists(packageFilePath))
                File.Delete(packageFilePath);

            // The temporary archive is written next to the segments and always without a password;
            // any existing file with that name was deleted just above.
            CompressPackage(srcDirPath, packageFilePath, pathMapping, null);            //生成联合包
            // If compression or splitting throws, the delete below is skipped and the temporary
            // archive stays in destDirPath.
            var result = SplitPackage(packageFilePath, destDirPath, segmentCount);    //拆分文件

            //删除包
            File.Delete(packageFilePath);

            return result;
        }

        /// <summary>
        /// 解包成压缩包
        /// </summary>
        /// <param name="srcDirPath"></param>
        /// <param name="destDirPath"></param>
        /// <param name="packageDivideList"></param>
        public void UnPackaging(string srcDirPath, string destDirPath, DataPackageDivideList packageDivideList)
        {
            //生成压缩包
            var packageFilePath = Path.Combine(destDirPath, ZipPackagingBase.FormatFileName(packageDivideList.PackageName));
            // The archive is rebuilt inside destDirPath under the manifest's package name.
            CompositePackage(srcDirPath, packageFilePath, packageDivideList);   //生成联合包
            // The overload with default settings and no password is used, so the content lands in
            // a subfolder of destDirPath named after the archive file.
            UnCompressPackage(packageFilePath, destDirPath);                    //解压缩

            //删除压缩包
            File.Delete(packageFilePath);
        }
    }
}
