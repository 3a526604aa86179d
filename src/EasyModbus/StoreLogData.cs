/*
 * Keeps one shared logger, created on first use, that appends text lines to the file named by
 * Filename. Store(message) does nothing until a filename is set. The timestamped overload prefixes
 * each line with the time, and it discards any exception from opening or writing the file, so a
 * missing filename leaves no line.
 */
namespace EasyModbus
{
    using System;
	using System.IO;
    
    /// <summary>
    /// Summary description for StoreLogData.
    /// </summary>
    public sealed class StoreLogData
    {
		string filename = null;
		
		private StoreLogData() {
			
		}
		
        
        private static volatile StoreLogData instance;
        private static object syncObject = new object();
        

        public static StoreLogData Instance
        {
            get 
            {
                if (instance == null)
            	{
                    lock(syncObject)
           			{
                        // This is checked again inside the lock because another thread may have
                        // created the instance between the first check and taking the lock.
                        if (instance == null) 
                   		{
		                        instance = new StoreLogData();
                        }
                    }
                }			
                return instance;
            }
        }
		
		public void Store(string message)
		{
			if (filename==null)
				return;
			// The second argument opens the file in append mode, so earlier lines are kept and a
			// missing file is created.
			using (StreamWriter sw = new StreamWriter(Filename, true))
        	{
            	sw.WriteLine(message);
        	}
		}
		
		public void Store(string message, DateTime timestamp)
		{
			try{
				using(StreamWriter sw = new StreamWriter(Filename, true))
				{
					sw.WriteLine(String.Format("{0:dd.MM.yyyy H:mm:ss.ff}",timestamp) + " " + message);
				}
			}
			catch(Exception)
			{
			}
		}
		
		public string Filename {
			get { return filename; }
			set { filename = value; }
		}
    }
}
