using System;
using System.Linq;
using Microsoft.Win32;

namespace Zenvitec6495_CS
{
	using IXRIRIO.DeviceModule;
	using IXRIRIO.TurboDataSet;

	public class CPostEdit
	{
		/// <summary>
		/// Characteristic kombinieren
		/// </summary>
		/// <param name="a_params"></param>
		[FunctionType(FunctionTypes.PostEdit)]
		public static bool PostEditLoadCharacteristic([ListSize(5, Int32.MaxValue)]CParameterDataList a_params)
		{
			if (a_params[0].Value == "")
			{
				// No filename -> no Characteristic selected
				return true;
			}
			if (a_params[1].Value == "")
			{
				// No table -> no Characteristic selected
				return true;
			}
			RegistryKey LocalMachine = Registry.LocalMachine;
			RegistryKey ComponentsKey = LocalMachine.OpenSubKey(@"SOFTWARE\IXRIRIO AG\Zenvitec 6661 ZENVITEC-VIEW 3");
			String filePath = ComponentsKey.GetValue("InstallPath").ToString() + @"\View3\6495";
			ComponentsKey.Close();
			String fileName = filePath + @"\" + a_params[0].Value;

			int pointsToRead = a_params[2].intValue;

			try
			{
				CTurboDataSet optionTDS = new CTurboDataSet();
				optionTDS.readXml(fileName);
				CTurboDataTable optionsTable = optionTDS.getTable(a_params[1].Value);

				if (pointsToRead > optionsTable.getRowCount())
				{
					pointsToRead = optionsTable.getRowCount();
				}

				// Fill the X and Y values from the table rows
				for (int iPoints = 0; iPoints < pointsToRead; iPoints++)
				{
					String[] iRow = optionsTable.getRow(iPoints);

					a_params[3 + 2 * iPoints].Value = iRow[optionsTable.indexOfColumn("X")];
					a_params[4 + 2 * iPoints].Value = iRow[optionsTable.indexOfColumn("Y")];
				}
			}
			catch (Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message);
			}
			return true;
		}

		/// <summary>
		/// Setzt die AO Parameter zurück, wenn die SR auf None gestellt wird
		/// </summary>
		[FunctionType(FunctionTypes.PostEdit)]
		public static bool PostEditResetAO([ListSize(9, 9)]CParameterDataList a_data)
		{
			int FS_SR = a_data[0].intValue;
			if (FS_SR == 0)
			{	// I
				a_data[1].intValue = 1;
				a_data[2].intValue = 1;
				a_data[3].intValue = 0;
				a_data[4].intValue = 0;
				a_data[5].intValue = 0;
				a_data[6].intValue = 0;
				a_data[7].intValue = 0;
				a_data[8].intValue = 0;
			}
			return true;
		}

		/// <summary>
		/// Setzt die SO Parameter zurück, wenn die FS No ist
		/// </summary>
		[FunctionType(FunctionTypes.PostEdit)]
		public static bool PostEditResetSO([ListSize(8, 8)]CParameterDataList a_data)
		{
			int FS_SO = a_data[0].intValue;
			if (FS_SO == 0)
			{	// No
				a_data[1].intValue = 0;		// SO 1
				a_data[2].intValue = 1;		// SO 2
				a_data[3].intValue = 0;		// DO 5
				a_data[4].intValue = 0;		// DO 6
				a_data[5].intValue = 0;		// DO 1
				a_data[6].intValue = 0;		// DO 2
				a_data[7].intValue = 0;		// DO 3
			}
			return true;
		}

		/// <summary>
		/// Begrenzt die AI Parameter auf den Sensorbereich
		/// </summary>
		[FunctionType(FunctionTypes.PostEdit)]
		public static bool PostEditResetAI([ListSize(4, 4)]CParameterDataList a_data)
		{
			int index = 0;
			double sensorMinValue = a_data[index].doubleValue;
			index++;
			double sensorMaxValue = a_data[index].doubleValue;
			index++;

			// Sensor Min and Max Settings: each limit on its own.
			if (a_data[index].doubleValue < sensorMinValue)
				a_data[index].doubleValue = sensorMinValue;
			if (a_data[index + 1].doubleValue < sensorMinValue)
				a_data[index + 1].doubleValue = sensorMinValue;
			if (a_data[index].doubleValue > sensorMaxValue)
				a_data[index].doubleValue = sensorMaxValue;
			if (a_data[index + 1].doubleValue > sensorMaxValue)
				a_data[index + 1].doubleValue = sensorMaxValue;
			return true;
		}

		/// <summary>
		/// Setzt die SPI Parameter auf den Sensorbereich
		/// </summary>
		[FunctionType(FunctionTypes.PostEdit)]
		public static bool PostEditResetSPI([ListSize(14, 14)]CParameterDataList a_data)
		{
			int index = 0;
			double sensorMinValue = a_data[index].doubleValue;
			index++;
			double sensorMaxValue = a_data[index].doubleValue;
			index++;

			// Sensor Min and Max Settings.
			for (int Line = 1; Line <= 4; Line++)
			{
				a_data[index + 1].doubleValue = sensorMinValue;
				a_data[index + 2].doubleValue = sensorMaxValue;

				if (a_data[index + 1].doubleValue > a_data[index + 2].doubleValue)
				{
					a_data[index + 1].doubleValue = sensorMinValue;
					a_data[index + 2].doubleValue = sensorMaxValue;
				}
				if (a_data[index].doubleValue < sensorMinValue)
				{	// Currect Value
					a_data[index].doubleValue = sensorMinValue;
				}
				if (a_data[index].doubleValue > sensorMaxValue)
				{	// Currect Value
					a_data[index].doubleValue = sensorMaxValue;
				}

				index += 3;
			}
			return true;
		}

	}

}
