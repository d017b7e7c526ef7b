using System;
using System.Net.Sockets;
using IXRIRIO.CommunicationUtils.Exceptions;
using IXRIRIO.CommunicationTools;

namespace IXRIRIO.Sdc_Server.SCS_CS.TCPCommands
{
    /// <summary>
    /// Base class for TCPCommands.
    /// </summary>
    public class CTCPCommand
    {
        /// <summary>
        /// the SendBufferCapsule which is used to write the output to SCS.
        /// </summary>
        protected CSbcWrapper m_sbc;

        /// <summary>
        /// the CTCPCommunicationThread which the command belongs to.
        /// </summary>
        protected CTCPCommunicationThread m_TCPThread;                
                
        /// <summary>
        /// sets the CTCPCommunicationThread on which this command will work.
        /// used for the execute()-method.
        /// </summary>
        public void setTCPThread(CTCPCommunicationThread a_TCPThread)
        {
            this.m_TCPThread = a_TCPThread;
            this.m_sbc = m_TCPThread.getSbc();
        }
        
        /// <summary>
        /// do the command and write output in the sendsBufferCapsule.
        /// </summary>
        public virtual void execute()
        {            
            m_TCPThread.logging.addLogLine("Warning: Unknown command received!!", "TCPThread", 
            CLogging.LOGLEVEL_NORMAL, m_TCPThread);
            throw new CUnknownCommandException(this);            
        }

        /// <summary>
        /// reads an item from the inputBuffer
        /// </summary>
        /// <param name="a_bWithWriteData">true, if additionally writeData sould be read from the inputBuffer</param>
        /// <returns>
        /// the next Item from the inputBuffer.
        /// </returns>
        public CItem readItemFromInputBuffer(bool a_bWithWriteData)
        {            
            string itemName 
                = m_sbc.readStringFromInputBuffer(CDataCapsule.KEY_ITEM);
            CItem item = m_TCPThread.deviceThread.getItem(itemName); 
            if (a_bWithWriteData)  
            {
                item.writeData = m_sbc.readStringFromInputBuffer(CDataCapsule.KEY_DATA);
            }                        
            return item;
        }

        /// <summary>
        /// reads a CGroup from the inputBuffer
        /// </summary>
        /// <param name="a_bCreate">true if group should be created, if it does not exist.</param>
        /// <returns>
        /// the next Group from the inputBuffer.
        /// </returns>
        public CGroup readGroupFromInputBuffer(bool a_bCreate)
        {            
            string groupName = m_sbc.readStringFromInputBuffer(CDataCapsule.KEY_GROUPNAME);
            return m_TCPThread.getGroup(groupName, a_bCreate);
        }

        /// <summary>
        /// reads an itemArray from the inputBuffer
        /// </summary>
        /// <returns>
        /// the next Items from the inputBuffer.
        /// </returns>
        public CItem[] readItemsFromInputBuffer()
        {
            string[] itemNames = m_sbc.readStringArrayFromInputBuffer(CDataCapsule.KEY_ITEMS);
            return m_TCPThread.deviceThread.getItems(itemNames);            
        }

        /// <summary>
        /// reads an itemdataArray from the inputBuffer
        /// and writes it in the items as writeData.
        /// </summary>    
        public void readItemsDataFromInputBuffer(CItem[] a_Items)
        {                        
            string[] itemDatas =
                m_sbc.readStringArrayFromInputBuffer(CDataCapsule.KEY_DATA);
            if (itemDatas.Length != a_Items.Length)
            {
                throw new CGroupSizeMismatchException(this);
            }
            for (int i = 0; i < itemDatas.Length; i++)
            {
                a_Items[i].writeData = itemDatas[i];
            }            
        }
        
        /// <summary>
        /// writes an item complete (data, status, (time)) to the sendBuffer
        /// </summary>
        /// <param name="a_bWithTime">true if time should be written to the sendBuffer</param>
        public void writeCompleteItemToSendBuffer(CItem a_Item, bool a_bWithTime)
        {
            m_sbc.writeStringToSendBuffer(a_Item.readData, CDataCapsule.KEY_DATA);                                    
            if (a_bWithTime)
            {
                m_sbc.writeInt32ToSendBuffer(a_Item.time, CDataCapsule.KEY_TIMESTAMP);
            }
            m_sbc.writeBYTEToSendBuffer(a_Item.statusRead.Value, CDataCapsule.KEY_STATUS);            
        }

        /// <summary>
        /// writes an item-status to the sendBuffer
        /// </summary>    
        public void writeStatusToSendBuffer(CItem a_Item)
        {            
            m_sbc.writeBYTEToSendBuffer(a_Item.statusWrite.Value, CDataCapsule.KEY_STATUS);            
        }

        /// <summary>
        /// writes an array of items to the sendBuffer
        /// </summary>        
        public void writeItemsToSendBuffer(CItem[] a_Items)
        {            
            string[] itemNames = new String[a_Items.Length];            
            for (int i = 0; i < a_Items.Length; i++)
            {
                itemNames[i] = a_Items[i].ToString();
            }            
            m_sbc.writeStringArrayToSendBuffer(itemNames, CDataCapsule.KEY_ITEMS);            
        }

        /// <summary>
        /// writes an array of datas to the sendBuffer for a number of items
        /// </summary>    
        public void writeItemsDataToSendBuffer(CItem[] a_Items)
        {            
            string[] datas = new String[a_Items.Length];            
            for (int i = 0; i < a_Items.Length; i++)
            {
                datas[i] = a_Items[i].readData;
            }            
            m_sbc.writeStringArrayToSendBuffer(datas, 
                    CDataCapsule.KEY_DATA);            
        }

        /// <summary>
        /// writes an array of timestamps to the sendBuffer for a number of items
        /// </summary>    
        public void writeItemTimesToSendBuffer(CItem[] a_Items)
        {            
            int[] times = new int[a_Items.Length];            
            for (int i = 0; i < a_Items.Length; i++)
            {
                times[i] = a_Items[i].time;
            }            
            m_sbc.writeInt32ArrayToSendBuffer(times, 
                CDataCapsule.KEY_TIMESTAMPS);            
        }

        /// <summary>
        /// writes an status to the sendBuffer for a number of items
        /// Status is written so, that it can be used as the read-status
        /// </summary>            
        public void writeItemReadStatiToSendBuffer(CItemStatusRead[] a_Stati, 
                                                    bool a_bWithCyclicBits)
        {                        
            byte[] stati = new byte[a_Stati.Length];
            for (int i = 0; i < a_Stati.Length; i++)
            {
                if (a_bWithCyclicBits)
                {
                    stati[i] = a_Stati[i].Value;
                }
                else
                {
                    stati[i] = a_Stati[i].nonCyclicBits;
                }
            }                        
            m_sbc.writeBYTEArrayToSendBuffer(stati, 
                                             CDataCapsule.KEY_STATI);
        }

        /// <summary>
        /// writes a status to the sendBuffer for a number of items
        /// Status is written so, that it can be used as the write-status
        /// </summary>            
        public void writeItemWriteStatiToSendBuffer(CItem[] a_Items)
        {                
            byte[] stati = new byte[a_Items.Length];
            for (int i = 0; i < a_Items.Length; i++)
            {
                stati[i] = a_Items[i].statusWrite.Value;
            }
            m_sbc.writeBYTEArrayToSendBuffer(stati, 
                                             CDataCapsule.KEY_STATI);            
        }        

        /// <summary>
        /// sets the items to notConnected-state.
        /// </summary>                
        public void setNotConnectedForGroup(CGroup a_Group)
        {
            CItem[] items = a_Group.getMembers();
            for (int i = 0; i < items.Length; i++)
            {
                if (a_Group.async)
                {
                    if (a_Group.getItemStatus(items[i]).asyncNotReady)
                    {
                        //no new data here
                        a_Group.getItemStatus(items[i]).nonCyclicBits = 0;
                        a_Group.getItemStatus(items[i]).newRead = true;
                        a_Group.getItemStatus(items[i]).error = true;
                        a_Group.getItemStatus(items[i]).notConnected = true;
                        items[i].statusWrite.Value = 0;
                        items[i].statusWrite.error = true;
                        items[i].statusWrite.notConnected = true;
                    }
                }
                else
                {
                    a_Group.getItemStatus(items[i]).nonCyclicBits = 0;
                    a_Group.getItemStatus(items[i]).error = true;
                    a_Group.getItemStatus(items[i]).notConnected = true;
                    a_Group.getItemStatus(items[i]).newRead = true;
                    items[i].statusWrite.Value = 0;
                    items[i].statusWrite.error = true;
                    items[i].statusWrite.notConnected = true;
                }                
                items[i].statusRead.nonCyclicBits = 0;
                items[i].statusRead.error = true;
                items[i].statusRead.notConnected = true;
                items[i].statusRead.newRead = true;
            }
        }
    }    
}
