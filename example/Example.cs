// The libraries' example: reads the last plate from the front camera, saves a measurement for it
// with the scale's weight and prints its weighing ticket.
using Camera.Hikvision.Tool;
using Camera.Hikvision.Tool.Model;
using ClassLibrary2.Repositories;
using ClassLibrary2.Services;
using PayModule.WCF.Models;
using PrinterLib;
using StateMachine;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;

static class Example
{
    static void Main()
    {
        // The camera's account and address come from the program's settings in the config.
        SettingElementCollection camera = ((ClientSettingsSection)ConfigurationManager.GetSection("applicationSettings/Weight.Control.WinForm.Properties.Settings")).Settings;
        Func<string, string> setting = name => camera.Get(name).Value.ValueXml.InnerText;
        Plate plate = new HikvisionCamera(setting("CameraUsername"), setting("CameraPassword"), setting("CameraHost"), int.Parse(setting("CameraPort")), ProtocolType.HTTP).GetLastRecognizedPlate();
        GetScaleResponse scale = PayModuleService.GetScale();
        List<Axes> axes = scale.Axles.Select(a => new Axes { Name = a.Index.ToString(), Value = (int)a.ValueKg }).ToList();

        Transactions transaction = MeasurementService.GetNewTransaction(TransactionTypes.PAY_WITH_CASH);
        Measurements measurement = MeasurementService.SaveMeasurementData(transaction, (int)scale.CurrentValueKg, plate.PlateNumber, "", axes);
        new PrintInvoice().Print(transaction, measurement, axes, null);

        Console.WriteLine($"{plate.PlateNumber}: {measurement.Weight} kg, ticket {measurement.Password} printed");
    }
}
