/*
 * Checks for and applies an update to another program: it reads that program's file version,
 * downloads an update XML from the UpdateXmlUrl app setting into the Update folder, and takes the
 * text of the XML's first child node as the latest version. Download progress and results are
 * written to controls on Form1.instance. If the two versions differ, the setup file is downloaded
 * from SetupUrl, running copies of the program are ended, and the installer is run and waited on
 * before it and the XML are deleted. The public fields carry state between calls, so NowVersion
 * and DownloadCheckUpdateXml must run before DownloadInstall.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.Windows.Forms;
using System.Net;
using System.IO;
using System.Xml;

namespace AutoUpdate
{
    class Update
    {
        /// <summary>
        /// One WebClient serves both the async XML download and the later synchronous setup
        /// downloads, so the handlers attached in DownloadCheckUpdateXml stay attached for all of
        /// them.
        /// </summary>
        public WebClient client = new WebClient();

        public string localversion = null;

        public string latestversion = null;

        public string messagetext = null;


        /// <summary>
        /// 获取本地版本号
        /// </summary>
        public void NowVersion()
        {
           FileVersionInfo FileVersion= FileVersionInfo.GetVersionInfo(@"新云翻译器.exe");
            // This is the version text as stored in the file. DownloadInstall compares it to
            // latestversion as a plain string, so "1.0" and "1.0.0" count as different versions.
            localversion = FileVersion.FileVersion;
        }

        /// <summary>
        /// 下载检测更新文件
        /// </summary>
        public void DownloadCheckUpdateXml()
        {
            try
            {
                client.DownloadFileCompleted += new System.ComponentModel.AsyncCompletedEventHandler(wanbi);
                client.DownloadProgressChanged += new System.Net.DownloadProgressChangedEventHandler(client_DownloadProgressChanged);
                // Wait blocks until the task finishes. A missing UpdateXmlUrl setting makes new
                // Uri throw, and that lands in the catch below just like a network failure does.
                client.DownloadFileTaskAsync(new Uri(ConfigurationManager.AppSettings["UpdateXmlUrl"]), @"Update/NewcloudTranslator221210.XML").Wait();//等待下载完成
            }
            catch
            {
                // On any failure LatestVersion is skipped, so latestversion stays null.
                File.Delete(@"Update/NewcloudTranslator221210.XML");//删除下载失败留下的文件
                messagetext = "没有检测到更新";
                return;
            }
            LatestVersion();
        }

        // 用于更新进度条相关的一些东西
        void client_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            Form1.instance.progressBar1.Minimum = 0;
            // TotalBytesToReceive is -1 when the server sends no length. Taking the larger value
            // keeps Maximum at or above Value: with a total of -1 and 5000 bytes received, both
            // Maximum and Value are 5000.
            Form1.instance.progressBar1.Maximum = (int)Math.Max(e.TotalBytesToReceive, e.BytesReceived);
            Form1.instance.progressBar1.Value = (int)e.BytesReceived;
            Form1.instance.label4.Text = e.ProgressPercentage + "%";
        }

        // 用于完毕时的一些东西
        void wanbi(Object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            // The event args are not checked, so this text also appears after a failed or
            // cancelled download.
            Form1.instance.label3.Text = "下载完毕";
        }


        //判断文件是否能进行操作的方法
        public static bool IsFileInUse(string fileName)
        {
            // Starts as true, so any failure to open the file counts as in use, including a
            // missing file or denied access.
            bool inUse = true;
            //FileStream:获取指定路径中文件(提供用于读取和写入文件的 Stream)
            FileStream fs = null;
            try
            {
                // FileShare.None succeeds only when no other handle on the file is open.
                fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.None);
                    inUse = false;
            }
            catch
            {
            }
            finally
            {
                if (fs != null)
                    fs.Close();
            }
            return inUse;
        }



        /// <summary>
        /// 最新版本
        /// </summary>
        public void LatestVersion()
        {           
            bool ret = false;      
            if (File.Exists(@"Update/NewcloudTranslator221210.XML"))//判断是否有检测文件
            {             
                XmlDocument xml = new XmlDocument();//新建xml实例      
                ret = IsFileInUse(@"Update/NewcloudTranslator221210.XML");
                // This spins with no delay until the file can be opened exclusively, and it does
                // not end if that never happens.
                while (ret)//判断文件是否进入操作
                {
                    ret = IsFileInUse(@"Update/NewcloudTranslator221210.XML");
                }           
                xml.Load(@"Update/NewcloudTranslator221210.XML");//加载xml文件
                XmlElement root = xml.DocumentElement;//获得根节点
                XmlNodeList newxml = root.ChildNodes;//获得根节点下的子节点 
                // The XML must have at least two child nodes: the first holds the version and the
                // second holds the text shown in textBox1. With fewer nodes, the indexing below
                // throws.
                string[] str = new string[newxml.Count];//新建数组
                int t = 0;
                foreach (XmlNode node in newxml)
                {
    
                    // This value is overwritten on every pass and reset to the first node
                    // afterwards.
                    latestversion = node.InnerText;//取出各节点中的值
                    str[t++] = latestversion;//给数组赋值
                }
                latestversion = str[0];//第一个节点是最新版本号
                Form1.instance.label1.Text = str[0];
                Form1.instance.textBox1.Text = str[1];
            }
            else
            {
                if (!File.Exists(@"Update/NewcloudTranslator221210.XML"))
                    {
                    messagetext = "检查更新失败";//提示用户更新失败                                  
                    MessageBox.Show(messagetext);
                    // Exits with code 0 right after the message box is closed.
                    Environment.Exit(0);//条用方法关闭程序
                }
            }
            
        }

        /// <summary>
        /// 下载并安装
        /// </summary>
        public void DownloadInstall()//对比本地和远程版本，看有无更新
        {
            // If neither version was set, both are null and compare equal, so the program is
            // reported as up to date.
            if (localversion== latestversion)//无更新提示用户
            {
               messagetext = "恭喜你，已经更新到最新版本";
            }
            else if (localversion != latestversion && File.Exists(@"Update/NewcloudTranslator221210.XML"))//有更新，下载安装包重启进程
            {
                    messagetext = "发现新版本，即将下载更新补丁";
               // DownloadFile is synchronous and throws on failure. The retry loop runs only when
               // the call returns without leaving a file behind.
               client.DownloadFile(ConfigurationManager.AppSettings["SetupUrl"], @"Update/NewCloudTranslator2_2_1_210_Setup.exe");//下载新版本安装包
                       if(File.Exists(@"Update/NewCloudTranslator2_2_1_210_Setup.exe"))
                            {InstallandDelete();}
                       else if (!File.Exists(@"Update/NewCloudTranslator2_2_1_210_Setup.exe"))
                {
                    // Attempts 1 and 2 give two retries, for three downloads in total.
                    for (int attempt = 1; attempt < 3; attempt++)
                    {
                        client.DownloadFile(ConfigurationManager.AppSettings["SetupUrl"], @"Update/NewCloudTranslator2_2_1_210_Setup.exe");
                        if (File.Exists(@"Update/NewCloudTranslator2_2_1_210_Setup.exe"))
                            { InstallandDelete(); return; }
                    }
                    messagetext = "下载失败，请检查您的网络连接是否正常";
                    // messagetext is set but not shown before the process exits.
                    Environment.Exit(0);
                }             

            }
        }

        /// <summary>
        /// Running copies are ended before the installer starts, and JudgeInstall runs only after
        /// the installer process has exited.
        /// </summary>
        void InstallandDelete()//运行安装包并删除安装包文件
        {
           
            KillProgram();
            Process.Start(@"Update/NewCloudTranslator2_2_1_210_Setup.exe").WaitForExit();//执行安装包
            JudgeInstall();//判断安装包是否执行完毕，若执行完毕，删除安装包

        }

        /// <summary>
        /// 判断安装包是否执行完毕，若执行完毕，删除安装包
        /// </summary>
        public void JudgeInstall()
        {
            Process[] processes = Process.GetProcesses();//获取程序中打开的进程
            foreach (Process process in processes)
            {
                // Both branches delete the files. The loop stops at the first process whose name
                // differs, so the setup-named processes it kills are only those listed before that
                // one.
                if (process.ProcessName == "NewCloudTranslator2_2_1_210_Setup")//若检测到安装进程
                {
                    process.Kill();//结束安装进程
                    File.Delete(@"Update/NewCloudTranslator2_2_1_210_Setup.exe");//删除安装文件
                    File.Delete(@"Update/NewcloudTranslator221210.XML");
                }
                else
                {
                    File.Delete(@"Update/NewCloudTranslator2_2_1_210_Setup.exe");
                    File.Delete(@"Update/NewcloudTranslator221210.XML");
                    break;
                }
            }
        }


        /// <summary>
        /// 若存在程序，则将存在程序结束
        /// </summary>
        public void KillProgram()
        {
            Process[] processes = Process.GetProcesses();//获取系统中开启的进程         
            foreach (Process process in processes)//foreach连接
            {
                // ProcessName has no .exe extension, so this matches the executable whose version
                // NowVersion reads.
                if (process.ProcessName == "新云翻译器")//检测有无进程名称
                {

                    process.Kill();//结束进程

                }           
            }
        }
    }

}
