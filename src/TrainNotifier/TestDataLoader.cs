/*
 * Returns a fixed, hard-coded response without any network access: one delayed train and one
 * on-time train. This lets the display paths be exercised offline. With no await inside, LoadData
 * runs synchronously and returns an already completed task.
 */
using System;
using System.Net.Http;
using System.Runtime.Serialization.Json;
using System.Threading.Tasks;
using System.Collections.Generic;

namespace TrainNotifier
{
    public class TestDataLoader : IDataLoader
    {
        public TestDataLoader()
        {
        
        }

        public async Task<ServiceResponse> LoadData()
        {
            var results = new ServiceResponse();
            results.error = false;
            results.errorMsg = "Error Message";
            results.errorField = "";
            results.time = "09:20";
            // The raw rows are left empty, and only TrainsParsed is filled, already in the
            // converted form.
            results.trains = new List<List<string>>();

            results.TrainsParsed =
                new List<TrainData>
                    {
                        new TrainData
                            {
                                // "d" marks the delayed case, and its message has two lines; the
                                // second train's empty code marks it as on time.
                                StatusCode = "d",
                                ScheduledDepartureTime = "10:00",
                                DepartureStation = "Portsmouth Harbour",
                                DepartureTimeMessage = "Delayed until 10:03" + Environment.NewLine + "3 mins late",
                                Unknown = 2,
                                MoreDetailsUrl = @"\/service\/ldbdetails\/qgx4ZjTcNut9iyFBRmrh4A%3D%3D?f=HDE"
                            },
                            new TrainData
                            {
                                StatusCode = "",
                                ScheduledDepartureTime = "11:00",
                                DepartureStation = "Portsmouth Harbour",
                                DepartureTimeMessage = "On time",
                                Unknown = 2,
                                MoreDetailsUrl = @"\/service\/ldbdetails\/qgx4ZjTcNut9iyFBRmrh4A%3D%3D?f=HDE"
                            },
                    };
            return results;
        }
    }
}
