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
using System.Linq;

static class Example
{
    static void Main()
    {
        Plate plate = new HikvisionCamera("admin", "CAMERA_PASSWORD_PLACEHOLDER", "127.0.0.1", 8081, ProtocolType.HTTP).GetLastRecognizedPlate();
        GetScaleResponse scale = PayModuleService.GetScale();
        List<Axes> axes = scale.Axles.Select(a => new Axes { Name = a.Index.ToString(), Value = (int)a.ValueKg }).ToList();

        Transactions transaction = MeasurementService.GetNewTransaction(TransactionTypes.PAY_WITH_CASH);
        Measurements measurement = MeasurementService.SaveMeasurementData(transaction, (int)scale.CurrentValueKg, plate.PlateNumber, "", axes);
        new PrintInvoice().Print(transaction, measurement, axes, null);

        Console.WriteLine($"{plate.PlateNumber}: {measurement.Weight} kg, ticket {measurement.Password} printed");
    }
}
