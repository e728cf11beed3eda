/*
 * Edits platform config files in the project's plugin folders. Each file is read line by line,
 * lines matching known keys are replaced with lines built from the given values, and the joined
 * text is written back to the same path. AndriodConfig handles the Android manifest and also
 * writes shareimg's PNG bytes into a drawable folder, while IOSConfig handles an Objective-C
 * header. Each file is fully read before saveFile truncates it.
 */
using System;
using System.IO; 
using UnityEngine;

public class SDKUtil
{

	public static void AndriodConfig(Texture2D shareimg,string umengAppKey,string weixinAppId, string weixinAppSecret,
		string qqAppId, string qqAppSecret , string orientationStr)
	{
		
		String path = Application.dataPath + "/Plugins/Android/AndroidManifest.xml";
		
		// readAndriodFile reads and closes the file completely before saveFile opens the same path
		// with FileMode.Create, which empties it.
		saveFile (path, readAndriodFile (path, umengAppKey,
		                                  weixinAppId, weixinAppSecret, qqAppId, qqAppSecret , orientationStr));
		
		if(shareimg!=null)
		{
			String newPath = Application.dataPath + "/Plugins/Android/res/drawable-ldpi/shareimg.jpg";
			
			// EncodeToPNG requires the texture's import settings to allow reading.
			byte[] png=shareimg.EncodeToPNG();
			BinaryWriter writer=new BinaryWriter(new FileStream(newPath,FileMode.Create));
			writer.Write(png);
			writer.Flush();
			writer.Close();
			Debug.Log("commit succuss");
		}
		else
		{
			Debug.LogError("请先把要分享的图片设置成readable，然后拖到EasySDK的shareimg");
		}
	}
	
	
	public static void IOSConfig(string umengAppKey,string weixinAppId, string weixinAppSecret,
	                              string qqAppId, string qqAppSecret, string shareTitle, string shareUrl , string adsMogoKey)
	{
		String iphonepath = Application.dataPath + "/Plugins/iOS/MyParameters.h";
		
		saveFile (iphonepath, readIOSFile (iphonepath, umengAppKey,
		                              weixinAppId, weixinAppSecret, qqAppId, qqAppSecret, shareTitle, shareUrl , adsMogoKey));
	}

	public static string readAndriodFile(String path,string umengAppKey,string weixinAppId, string weixinAppSecret,
	                                     string qqAppId, string qqAppSecret, string orientationStr)
	{
		StreamReader mysr = File.OpenText (path);
		string allTexts = string.Empty;
		string myLine; //定一个变量来记录很行内容
		// Every rule is checked against each line in turn, so a line matching several keys keeps
		// the last replacement, and a rewritten line loses its original indentation.
		while((myLine = mysr.ReadLine()) != null) //判断行是否为空
		{
			
			if(myLine.Contains("UMENG_APPKEY")&&(myLine.Contains("meta-data")))
			{
				
				myLine="<meta-data android:name=\"UMENG_APPKEY\" android:value=\""+umengAppKey+"\"/>";
			}
			
			if(myLine.Contains("weixinAppID")&&(myLine.Contains("meta-data")))
			{
				myLine="<meta-data android:name=\"weixinAppID\" android:value=\""+weixinAppId+"\"/>";
			}
			
			if(myLine.Contains("weixinAppSecret")&&(myLine.Contains("meta-data")))
			{
				myLine="<meta-data android:name=\"weixinAppSecret\" android:value=\""+weixinAppSecret+"\"/>";
			}
			
			// The QQ rules skip only null values, so an empty string still replaces the line; the
			// iOS rules skip empty values as well.
			if(myLine.Contains("qqAppID")&&(myLine.Contains("meta-data"))&&(qqAppId!=null))
			{
				myLine="<meta-data android:name=\"qqAppID\" android:value=\""+qqAppId+"\"/>";
			}
			
			if(myLine.Contains("qqAppSecret")&&(myLine.Contains("meta-data"))&&(qqAppSecret!=null))
			{
				myLine="<meta-data android:name=\"qqAppSecret\" android:value=\""+qqAppSecret+"\"/>";
			}

			if(myLine.Contains("android:screenOrientation"))
			{
				
				// Example: "LandscapeLeft" and "AutoRotation" become landscape, "Portrait" and
				// "PortraitUpsideDown" become portrait, and any other text is written unchanged.
				if(orientationStr.Contains("Landscape")||orientationStr.Contains("AutoRotation"))
				{
					orientationStr="landscape";
				}
				if(orientationStr.Contains("Portrait"))
				{
					orientationStr="portrait";
				}
				myLine="android:screenOrientation=\""+orientationStr+"\"";
			}
			
			// Lines are joined with \n, so the rewritten file always ends with a newline and any
			// \r\n endings become \n.
			allTexts = allTexts+myLine+"\n";
		}
		mysr.Close();
		mysr.Dispose();
		return allTexts;
	}

	public static string readIOSFile(String iphonepath,string umengAppKey,string weixinAppId, string weixinAppSecret,
	                                  string qqAppId, string qqAppSecret, string shareTitle, string shareUrl , string adsMogoKey)
	{
		string allTexts=string.Empty;
		StreamReader irsr=File.OpenText(iphonepath);
		string p=null;
		while((p = irsr.ReadLine()) != null)
		{
			// Each header rule fires only for a non-empty value, so leaving a field empty keeps
			// the header's existing line.
			if(p.Contains("*umengAppKey")&&(umengAppKey!=null)&&(umengAppKey!=string.Empty))
			{
				p="NSString *umengAppKey = @\""+umengAppKey+"\";";
			}
			
			if(p.Contains("*weixinAppId")&&(weixinAppId!=null)&&(weixinAppId!=string.Empty))
			{
				p="NSString *weixinAppId = @\""+weixinAppId+"\";";
			}
			
			if(p.Contains("*weixinAppSecret")&&(weixinAppSecret!=null)&&(weixinAppSecret!=string.Empty))
			{
				p="NSString *weixinAppSecret = @\""+weixinAppSecret+"\";";
			}
			
			if(p.Contains("*qqAppId")&&(qqAppId!=null)&&(qqAppId!=string.Empty))
			{
				p="NSString *qqAppId = @\""+qqAppId+"\";";
			}
			if(p.Contains("*qqAppSecret")&&(qqAppSecret!=null)&&(qqAppSecret!=string.Empty))
			{
				p="NSString *qqAppSecret = @\""+qqAppSecret+"\";";
			}
			
			if(p.Contains("*shareTitle")&&(shareTitle!=null)&&(shareTitle!=string.Empty))
			{
				p="NSString *shareTitle = @\""+shareTitle+"\";";
			}
			
			if(p.Contains("*shareUrl")&&(shareUrl!=null)&&(shareUrl!=string.Empty))
			{
				p="NSString *shareUrl = @\""+shareUrl+"\";";
			}
			
			if(p.Contains("*adsMogokey")&&(adsMogoKey!=null)&&(adsMogoKey!=string.Empty))
			{
				p="NSString *adsMogokey = @\""+adsMogoKey+"\";";
			}
			allTexts=allTexts+p+"\n";
		}
		
		irsr.Close();
		irsr.Dispose();
		
		return allTexts;
	}   
	public static void saveFile(string path,string text){
		// FileMode.Create creates or truncates the file, and StreamWriter's default encoding is
		// UTF-8 without a byte order mark.
		StreamWriter sw=new StreamWriter(new FileStream(path,FileMode.Create,FileAccess.Write));
		sw.Write(text);
		sw.Flush();
		sw.Close();
	}
}
