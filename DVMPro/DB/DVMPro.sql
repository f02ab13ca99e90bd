-- Product database of the program (DB/DVMPro.db3), as SQL text. The build turns it into the .db3 file
-- (Databases.targets). Tables and columns are the ones the program's queries read; the rows are a small
-- neutral sample: two nations, the codes, a few outdoor and indoor models, a chiller, pipes, accessories
-- and controllers.
-- Units: capacity kW, power kW (indoor units and outdoor fans W), current A, temperature C, airflow m3/min, pressure mmAq,
-- water flow L/min, length mm, pipe diameter mm, weight kg, sound dB(A). Sizes in mm are NUMERIC so that
-- they read as whole numbers (930x1690x765).
-- Codes (BCD) are text. Equipment types in DepartNation: '01' indoor, '02' outdoor, '03' controller.

CREATE TABLE Info (DBDistDate DATETIME, DBversion INTEGER);
INSERT INTO Info VALUES ('2024-03-01 09:00:00', 1);

CREATE TABLE Nation (nationID INTEGER PRIMARY KEY, nationNM TEXT);
INSERT INTO Nation VALUES (5, 'United Kingdom'), (6, 'Germany');

CREATE TABLE BaseCode (groupCD TEXT, baseCD TEXT, baseNM TEXT, seq INTEGER, PRIMARY KEY (groupCD, baseCD));
CREATE TABLE BaseCodeNaming (groupCD TEXT, baseCD TEXT, langBCD TEXT, name TEXT, PRIMARY KEY (groupCD, baseCD, langBCD));
-- groups: 02 language, 04 frequency, 05 sale state ('01' is not sold), 06 control method, 07 accessory
-- class, 0701 accessory, 11 indoor class, 1101 indoor type, 12 refrigerant, 13 HVAC type, 15 outdoor
-- class, 1501 outdoor type, 16 outdoor series, 20 drain pipe, 22 current label, 23 part-load rating,
-- 25 outdoor accessory, 26 controller group, 2601 controller type, 27 port, 34 breaker type, 36 glycol,
-- 38 pump ('01' is stored as the chiller's pumpIncluded).
INSERT INTO BaseCode VALUES
('02','02','English',1),
('04','01','50Hz',1),('04','02','60Hz',2),
('05','01','Discontinued',4),('05','02','Phase-out',3),('05','03','Standard',1),('05','04','New',2),
('06','01','EEV kit',1),('06','02','Built-in EEV',2),
('07','00','Panel',1),('07','24','Wired remote controller',2),('07','34','Wi-Fi kit',3),('07','35','FCU kit',4),
('0701','2401','Wired remote controller',1),('0701','3401','Wi-Fi kit',2),('0701','3501','FCU valve kit',3),
('11','01','Cassette',1),('11','02','Duct',2),('11','05','Wall-mounted',3),('11','10','Ventilation',4),
('1101','0101','4-way cassette',1),('1101','0104','4-way cassette (split)',2),('1101','0201','Slim duct',3),
('1101','0501','Wall-mounted',4),('1101','1001','Energy recovery ventilator',5),
('12','01','R-410A',1),('12','02','R-32',2),
('13','01','Heat pump',1),('13','02','Heat recovery',2),('13','03','Cooling only',3),
('15','01','VRF',1),('15','03','Split',2),('15','04','Ventilation',3),('15','06','Chiller',4),
('1501','0101','VRF air-cooled',1),('1501','0301','Split air-cooled',2),('1501','0601','Air-cooled chiller',3),
('16','01','Standard',1),
('20','01','VP25 (OD 32)',1),
('22','01','MCA',1),
('23','01','IPLV',1),
('25','01','Low ambient kit',1),('25','02','Control module',2),
('26','01','Central control',1),('26','02','Interface',2),('26','10','FCU interface',3),
('2601','0101','Central controller',1),('2601','0203','Digital input module',2),('2601','1001','FCU interface module',3),
('27','01','F1/F2',1),
('34','01','MCCB',1),('34','02','ELCB',2),
('36','01','Ethylene glycol',1),('36','02','Propylene glycol',2),
('38','01','With pump',1),('38','02','Without pump',2);
INSERT INTO BaseCodeNaming SELECT groupCD, baseCD, '02', baseNM FROM BaseCode;

CREATE TABLE AirflowRev (airflowID INTEGER PRIMARY KEY, name TEXT, revFactor REAL);
INSERT INTO AirflowRev VALUES (1, 'High', 1.0), (2, 'Mid', 0.9), (3, 'Low', 0.8);

CREATE TABLE PowerSpec (powerSpecID INTEGER PRIMARY KEY, phase INTEGER, wire INTEGER, powerSupply TEXT, freqBCD TEXT);
INSERT INTO PowerSpec VALUES (1, 1, 2, '220-240', '01'), (2, 3, 4, '380-415', '01');

CREATE TABLE PipeCaliber (pipeID INTEGER PRIMARY KEY, caliberMM REAL, caliberInch TEXT);
INSERT INTO PipeCaliber VALUES (1, 6.35, '1/4'), (2, 9.52, '3/8'), (3, 12.7, '1/2'), (4, 15.88, '5/8'),
(5, 19.05, '3/4'), (6, 22.22, '7/8'), (7, 28.58, '1-1/8'), (8, 34.92, '1-3/8');

CREATE TABLE PipeCaliberWater (waterPipeID INTEGER PRIMARY KEY, caliberMM INTEGER, caliberInch TEXT);
INSERT INTO PipeCaliberWater VALUES (1, 50, '2'), (2, 65, '2-1/2'), (3, 80, '3'), (4, 100, '4');

CREATE TABLE Compressor (cprsID INTEGER PRIMARY KEY, cprsType TEXT, cprsForm TEXT, output REAL, modelNM TEXT, oilNM TEXT);
INSERT INTO Compressor VALUES (1, 'Scroll', 'Inverter', 6.5, 'CP-065', 'PVE'), (2, 'Scroll', 'Inverter', 11.0, 'CP-110', 'PVE');

CREATE TABLE OutdoorDVM (outdoorID INTEGER PRIMARY KEY, outdoorClass2BCD TEXT, hvacTypeBCD TEXT, outdoorClass3BCD TEXT,
 modelNM TEXT, powerSpecID INTEGER, saleStateBCD TEXT, moduleBCD TEXT, hp REAL, tons REAL,
 coolingCpct REAL, coolingCpct46 REAL, heatingCpct REAL, coolingPower REAL, heatingPower REAL,
 coolingCurrent REAL, heatingCurrent REAL, currentInput REAL, temperDivBCDCurrent TEXT, circuitBreaker INTEGER, circuitBreakerBCD TEXT,
 volUpper INTEGER, volLower INTEGER, minIndoorCnt INTEGER, maxIndoorCnt INTEGER,
 cprs1ID INTEGER, cprs1Count INTEGER, cprs2ID INTEGER, cprs2Count INTEGER, cprs3ID INTEGER, cprs3Count INTEGER,
 fanType TEXT, fanOutput REAL, fanCount INTEGER, fanAirflow REAL, fanMaxESP REAL,
 baseWire REAL, conditionWire REAL, minCable REAL, maxCable REAL,
 refriTypeBCD TEXT, refriCharging REAL, sound REAL, sound2 REAL, soundPowerCooling REAL,
 netWeight REAL, netWidth NUMERIC, netHeight NUMERIC, netDepth NUMERIC, shipWeight REAL, shipWidth NUMERIC, shipHeight NUMERIC, shipDepth NUMERIC,
 coolingTemperRangeMin REAL, coolingTemperRangeMax REAL, heatingTemperRangeMin REAL, heatingTemperRangeMax REAL,
 liqPipe1ID INTEGER, liqPipe1Count INTEGER, liqPipe2ID INTEGER, liqPipe2Count INTEGER,
 gasPipe1ID INTEGER, gasPipe1Count INTEGER, gasPipe2ID INTEGER, gasPipe2Count INTEGER, oilPipeID INTEGER,
 distKitSpecBCD TEXT, distHeaderSpecBCD TEXT, MCUSpecBCD TEXT, hrcSpecBCD TEXT, ctrlTypeBCD TEXT,
 image TEXT, blockPlane TEXT, blockFront TEXT,
 condType TEXT, condPipeCal TEXT, condFlux REAL,
 energyGradeBCD1 TEXT, energyGrade1 REAL, energyGradeBCD2 TEXT, energyGrade2 REAL, glycolID INTEGER, defrostID INTEGER,
 usHeatDivCpct1 REAL, usHeatingCpct1 REAL, usHeatDivCpct2 REAL, usHeatingCpct2 REAL, usHeatDivCpct3 REAL,
 usHeatingCurrent1 REAL, usHeatDivCurrent2 REAL, usHeatingCurrent2 REAL, usHeatDivCurrent3 REAL, usHeatingCurrent3 REAL,
 hexType TEXT, hexCount INTEGER, flowRateCooling REAL, flowRateHeating REAL, pressDrop REAL, maxPress REAL,
 waterPipeConType TEXT, waterPipeID INTEGER, pumpType TEXT, pumpMaker TEXT, pumpModelNM TEXT, pumpEff REAL, pumpEffLvl TEXT,
 pumpSpeed REAL, pumpRatedOutput REAL, pumpInput REAL, pumpOutput REAL, pumpFlowRate REAL, pumpESP REAL,
 waterBrineTempRangeMin REAL, waterCoolingTempRangeMin REAL, waterCoolingTempRangeMax REAL,
 waterHeatingTempRangeMin REAL, waterHeatingTempRangeMax REAL, waterFlowMin REAL, waterFlowMax REAL, waterStorageMin REAL,
 useAHRIReport BOOLEAN);
-- VRF heat pumps (three singles and one two-module combination) and two air-cooled chillers.
INSERT INTO OutdoorDVM (outdoorID, outdoorClass2BCD, hvacTypeBCD, outdoorClass3BCD, modelNM, powerSpecID, saleStateBCD, moduleBCD, hp,
 coolingCpct, coolingCpct46, heatingCpct, coolingPower, heatingPower, coolingCurrent, heatingCurrent, currentInput, temperDivBCDCurrent,
 circuitBreaker, circuitBreakerBCD, volUpper, volLower, minIndoorCnt, maxIndoorCnt, cprs1ID, cprs1Count, fanType, fanOutput, fanCount,
 fanAirflow, fanMaxESP, baseWire, conditionWire, minCable, maxCable, refriTypeBCD, refriCharging, sound, netWeight, netWidth, netHeight,
 netDepth, coolingTemperRangeMin, coolingTemperRangeMax, heatingTemperRangeMin, heatingTemperRangeMax, liqPipe1ID, liqPipe1Count,
 gasPipe1ID, gasPipe1Count, distKitSpecBCD, distHeaderSpecBCD, ctrlTypeBCD, image, blockPlane, blockFront) VALUES
(2001,'0101','01','01','OU-080',2,'03','02',8, 22.4,20.2,25.2, 5.6,5.8, 9.5,9.8,16.0,'01', 25,'01', 130,50,1,13, 2,1,'Propeller',900,1,
 170,8, 4,6,0.75,1.5,'01',6.5,58, 205,930,1690,765, -5,48,-20,24, 2,1,5,1,'01','01','01','img_ou_080','blk_ou_080_p','blk_ou_080_f'),
(2002,'0101','01','01','OU-100',2,'03','02',10, 28.0,25.2,31.5, 7.3,7.4, 12.2,12.5,19.5,'01', 32,'01', 130,50,1,16, 2,1,'Propeller',1100,1,
 190,8, 6,10,0.75,1.5,'01',7.5,59, 220,930,1690,765, -5,48,-20,24, 3,1,6,1,'01','01','01','img_ou_100','blk_ou_100_p','blk_ou_100_f'),
(2003,'0101','01','01','OU-120',2,'03','02',12, 33.5,30.2,37.5, 9.1,9.0, 15.1,15.0,24.0,'01', 32,'01', 130,50,1,20, 2,2,'Propeller',900,2,
 240,8, 6,10,0.75,1.5,'01',9.0,61, 280,1295,1690,765, -5,48,-20,24, 3,1,7,1,'01','01','01','img_ou_120','blk_ou_120_p','blk_ou_120_f'),
(2004,'0101','01','01','OU-180',2,'03','01',18, 50.4,45.4,56.7, 12.9,13.2, 21.7,22.3,35.5,'01', 50,'01', 130,50,1,30, NULL,NULL,NULL,NULL,NULL,
 360,8, 10,16,0.75,1.5,'01',14.0,62, 425,1860,1690,765, -5,48,-20,24, 4,1,7,1,'01','01','01','img_ou_180','blk_ou_180_p','blk_ou_180_f');
INSERT INTO OutdoorDVM (outdoorID, outdoorClass2BCD, hvacTypeBCD, outdoorClass3BCD, modelNM, powerSpecID, saleStateBCD, moduleBCD, hp, tons,
 coolingCpct, heatingCpct, coolingPower, heatingPower, coolingCurrent, heatingCurrent, currentInput, temperDivBCDCurrent, circuitBreaker,
 circuitBreakerBCD, volUpper, volLower, minIndoorCnt, maxIndoorCnt, cprs1ID, cprs1Count, fanType, fanOutput, fanCount, fanAirflow, fanMaxESP,
 baseWire, conditionWire, minCable, maxCable, refriTypeBCD, refriCharging, sound, soundPowerCooling, netWeight, netWidth, netHeight, netDepth,
 shipWeight, shipWidth, shipHeight, shipDepth, coolingTemperRangeMin, coolingTemperRangeMax, heatingTemperRangeMin, heatingTemperRangeMax,
 ctrlTypeBCD, image, blockPlane, blockFront, energyGradeBCD1, energyGrade1, hexType, hexCount, flowRateCooling, flowRateHeating, pressDrop,
 maxPress, waterPipeConType, waterPipeID, pumpType, pumpInput, pumpOutput, pumpFlowRate, pumpESP, waterBrineTempRangeMin,
 waterCoolingTempRangeMin, waterCoolingTempRangeMax, waterHeatingTempRangeMin, waterHeatingTempRangeMax, waterFlowMin, waterFlowMax,
 waterStorageMin, useAHRIReport) VALUES
(3001,'0601','01','01','CH-065',2,'03','02',23, 18.5, 65.0,70.0, 21.0,21.5, 36.0,37.0,48.0,'01',63,'01', NULL,NULL,NULL,NULL, 2,4,'Propeller',1000,2,
 420,0, 16,25,0.75,1.5,'01',12.0,66,84, 620,2100,2250,1100, 680,2200,2400,1200, -10,48,-20,24,
 '01','img_ch_065','blk_ch_065_p','blk_ch_065_f','01',4.6,'Plate',1,186,201,4500, 102000,'Victaulic',2,'Centrifugal',1.5,1.1,186,145500,-10,
 5,20,25,55,120,300, 280,1),
(3002,'0601','01','01','CH-130',2,'03','02',46, 37.0, 130.0,140.0, 42.0,43.0, 72.0,74.0,95.0,'01',125,'01', NULL,NULL,NULL,NULL, 2,8,'Propeller',1000,4,
 840,0, 35,50,0.75,1.5,'01',24.0,68,86, 1150,2200,2250,2200, 1240,2300,2400,2300, -10,48,-20,24,
 '01','img_ch_130','blk_ch_130_p','blk_ch_130_f','01',4.8,'Plate',2,372,401,5200, 102000,'Victaulic',3,'Centrifugal',3.0,2.2,372,144800,-10,
 5,20,25,55,240,600, 560,1);

CREATE TABLE OutdoorCombi (mixOutdoorID INTEGER, singleOutdoorID INTEGER, singleOutdoorCount INTEGER);
INSERT INTO OutdoorCombi VALUES (2004, 2001, 1), (2004, 2002, 1);

CREATE TABLE ChillerCombi (singleOutdoorID INTEGER, singleOutdoorCount INTEGER, capacity REAL, waterPipeID INTEGER);
INSERT INTO ChillerCombi VALUES (3001, 2, 130.0, 3), (3001, 3, 195.0, 4), (3002, 2, 260.0, 4);

CREATE TABLE IPLV (outdoorID INTEGER, load REAL, capacity REAL, lwt REAL, ewt REAL, flowRate REAL, ambTemp REAL, powerInput REAL, efficiency REAL);
INSERT INTO IPLV VALUES
(3001,100,65.0,7,12,186,35,21.0,3.10),(3001,75,48.8,7,10.75,186,26.7,12.9,3.78),(3001,50,32.5,7,9.5,186,18.3,7.4,4.39),(3001,25,16.3,7,8.25,186,12.8,3.9,4.18),
(3002,100,130.0,7,12,372,35,42.0,3.10),(3002,75,97.5,7,10.75,372,26.7,25.5,3.82),(3002,50,65.0,7,9.5,372,18.3,14.6,4.45),(3002,25,32.5,7,8.25,372,12.8,7.7,4.22);

CREATE TABLE ChillerPressDrop (outdoorID INTEGER, flowRate REAL, pressDrop REAL, esp REAL);
-- esp: what the built-in pump leaves of its head (165, 150, 110 kPa at the three flows) after the pressure drop.
INSERT INTO ChillerPressDrop VALUES (3001,120,1900,163100),(3001,186,4500,145500),(3001,300,11600,98400),
(3002,240,2100,162900),(3002,372,5200,144800),(3002,600,13500,96500);

CREATE TABLE IndoorDVM (indoorID INTEGER PRIMARY KEY, indoorClass2BCD TEXT, outdoorClass1BCD TEXT, modelNM TEXT, powerSpecID INTEGER,
 saleStateBCD TEXT, ctrlMethodBCD TEXT, coolingCpct REAL, coolingSHCpct REAL, heatingCpct REAL, reheatHeatingCpct REAL, coolingCpctVT REAL,
 coolingPower REAL, heatingPower REAL, coolingCurrent REAL, heatingCurrent REAL, currentInput REAL, circuitBreaker INTEGER,
 fanAirflowHigh REAL, fanAirflowMid REAL, fanAirflowLow REAL, fanStdESP REAL, minSound REAL, maxSound REAL,
 liqPipeID INTEGER, gasPipeID INTEGER, liqMain2ID INTEGER, liqReheatID INTEGER, drainPipeBCD TEXT,
 baseWire REAL, maxWire REAL, minCable REAL, maxCable REAL, refriTypeBCD TEXT,
 netWeight REAL, netWidth NUMERIC, netHeight NUMERIC, netDepth NUMERIC, image TEXT, blockPlane TEXT, blockFront TEXT,
 cprs1ID INTEGER, cprs1Count INTEGER, cprs2ID INTEGER, cprs2Count INTEGER,
 heatType TEXT, heatQty INTEGER, heatPipeSize TEXT, heatFlowRate REAL, heatFlowSwitch TEXT);
INSERT INTO IndoorDVM (indoorID, indoorClass2BCD, outdoorClass1BCD, modelNM, powerSpecID, saleStateBCD, ctrlMethodBCD, coolingCpct,
 coolingSHCpct, heatingCpct, coolingPower, heatingPower, coolingCurrent, heatingCurrent, currentInput, fanAirflowHigh, fanAirflowMid,
 fanAirflowLow, fanStdESP, minSound, maxSound, liqPipeID, gasPipeID, drainPipeBCD, baseWire, maxWire, minCable, maxCable, refriTypeBCD,
 netWeight, netWidth, netHeight, netDepth, image, blockPlane, blockFront) VALUES
(1001,'0101','01','IC-028',1,'03','02', 2.8,2.1,3.2, 25,25,0.25,0.25,0.4, 11.0,9.5,8.0,NULL, 28,35, 1,3,'01', 1.5,2.5,0.75,1.5,'01', 16,840,204,840,'img_ic','blk_ic_p','blk_ic_f'),
(1002,'0101','01','IC-056',1,'03','02', 5.6,4.1,6.3, 35,35,0.32,0.32,0.5, 16.0,14.0,12.0,NULL, 31,39, 2,4,'01', 1.5,2.5,0.75,1.5,'01', 20,840,246,840,'img_ic','blk_ic_p','blk_ic_f'),
(1003,'0201','01','ID-071',1,'03','02', 7.1,5.3,8.0, 110,110,0.7,0.7,1.1, 20.0,17.0,14.5,5, 30,38, 2,4,'01', 1.5,2.5,0.75,1.5,'01', 30,1150,270,700,'img_id','blk_id_p','blk_id_f'),
(1004,'0501','01','IW-036',1,'03','01', 3.6,2.7,4.0, 30,30,0.25,0.25,0.35, 12.5,10.5,9.0,NULL, 29,40, 1,3,'01', 1.5,2.5,0.75,1.5,'01', 11,1055,299,215,'img_iw','blk_iw_p','blk_iw_f');

CREATE TABLE IndoorERV (indoorID INTEGER PRIMARY KEY, indoorClass2BCD TEXT, outdoorClass1BCD TEXT, modelNM TEXT, powerSpecID INTEGER,
 saleStateBCD TEXT, fanAirflowTurbo REAL, temperEffCooling REAL, temperEffHeating REAL, elecHeatEffCooling REAL, elecHeatEffHeating REAL,
 image TEXT, blockFront TEXT);
INSERT INTO IndoorERV VALUES (5001,'1001','04','EV-050',1,'03', 8.3, 70,75, 55,68, 'img_ev','blk_ev_f');

-- Split units: one row holds the indoor and the outdoor half; ids are negative.
CREATE TABLE CAC (cacID INTEGER PRIMARY KEY, outdoorClass2BCD TEXT, indoorClass2BCD TEXT, hvacTypeBCD TEXT, saleStateBCD TEXT,
 modelNM TEXT, odModelNM TEXT, powerSpecID INTEGER, odPowerSpecID INTEGER,
 coolingCpctStd REAL, coolingSHCpct REAL, heatingCpctStd REAL, coolingPowerStd REAL, heatingPowerStd REAL,
 coolingCurrentStd REAL, heatingCurrentStd REAL, currentInput REAL, circuitBreaker INTEGER, circuitBreakerBCD TEXT, ctrlTypeBCD TEXT,
 fanAirflowHigh REAL, fanAirflowMid REAL, fanAirflowLow REAL, odFanAirflow REAL, fanMinESP REAL, fanStdESP REAL, fanMaxESP REAL, odFanESP REAL,
 minSound REAL, maxSound REAL, odSound REAL,
 liqPipe1ID INTEGER, liqPipe1Count INTEGER, liqPipe2ID INTEGER, liqPipe2Count INTEGER,
 gasPipe1ID INTEGER, gasPipe1Count INTEGER, gasPipe2ID INTEGER, gasPipe2Count INTEGER, drainPipeBCD TEXT,
 baseWire REAL, conditionWire REAL, odBaseWire REAL, odConditionWire REAL, minCable REAL, maxCable REAL,
 refriTypeBCD TEXT, refriCharging REAL, netWeight REAL, netWidth NUMERIC, netHeight NUMERIC, netDepth NUMERIC,
 odNetWeight REAL, odNetWidth NUMERIC, odNetHeight NUMERIC, odNetDepth NUMERIC,
 coolingTemperRangeMin REAL, coolingTemperRangeMax REAL, heatingTemperRangeMin REAL, heatingTemperRangeMax REAL,
 image TEXT, blockFront TEXT, odImage TEXT, odBlockFront TEXT);
INSERT INTO CAC VALUES (-1,'0301','0104','01','03','SI-052','SO-052',1,1, 5.2,3.9,5.8, 1.6,1.6, 7.2,7.1,12.0,20,'01','01',
 15.0,13.0,11.0,38.0,NULL,NULL,NULL,NULL, 33,40,50, 1,1,NULL,NULL,4,1,NULL,NULL,'01', 1.5,2.5,2.5,2.5,0.75,1.5,
 '02',1.3, 18,840,246,840, 41,880,638,310, -10,46,-15,24, 'img_si','blk_si_f','img_so','blk_so_f');

CREATE TABLE DepartNation (equipTypeBCD TEXT, equipID INTEGER, nationID INTEGER);
INSERT INTO DepartNation SELECT '02', outdoorID, n.nationID FROM OutdoorDVM, Nation n;
INSERT INTO DepartNation SELECT '01', indoorID, n.nationID FROM IndoorDVM, Nation n;
INSERT INTO DepartNation SELECT '01', indoorID, n.nationID FROM IndoorERV, Nation n;
INSERT INTO DepartNation SELECT '01', cacID, n.nationID FROM CAC, Nation n;

CREATE TABLE UnfitInOutdoor (outdoorID INTEGER, indoorID INTEGER);
INSERT INTO UnfitInOutdoor VALUES (2004, 1004);

CREATE TABLE IndoorType (indoorClass2BCD TEXT, indoorTypeID INTEGER, langBCD TEXT, name TEXT);
INSERT INTO IndoorType SELECT baseCD, 1, '02', name FROM BaseCodeNaming WHERE groupCD = '1101';

-- Accessories: class '00' is a panel (accBCD = panelID); must=1 adds it with the unit, usable=0 with must=1
-- marks a built-in part that is not listed separately. Outdoor accessory names are in group 25.
CREATE TABLE Panel (panelID INTEGER PRIMARY KEY, panelNM TEXT);
INSERT INTO Panel VALUES (1, 'PN-C84');

CREATE TABLE IndoorAccessory (indoorID INTEGER, accClassBCD TEXT, accBCD TEXT, usable BOOLEAN, must BOOLEAN, cnt INTEGER);
INSERT INTO IndoorAccessory VALUES
(1001,'00','1',1,1,1),(1002,'00','1',1,1,1),
(1001,'24','2401',1,0,1),(1002,'24','2401',1,0,1),(1003,'24','2401',1,0,1),(1004,'24','2401',1,0,1),
(1003,'34','3401',1,0,1),(1004,'34','3401',1,0,1);

CREATE TABLE OutdoorAccessory (outdoorID INTEGER, accBCD TEXT, usable BOOLEAN, must BOOLEAN, cnt INTEGER);
INSERT INTO OutdoorAccessory VALUES (2001,'01',1,0,1),(2002,'01',1,0,1),(2003,'01',1,0,1),(2004,'01',1,0,1);

CREATE TABLE FCUAccessory (fcuAccID INTEGER PRIMARY KEY, accClassBCD TEXT, accBCD TEXT, usable BOOLEAN, must BOOLEAN, cnt INTEGER);
INSERT INTO FCUAccessory VALUES (1,'35','3501',1,0,1),(2,'24','2401',1,0,1);

CREATE TABLE AccInfo (accBCD TEXT, image TEXT, blockPlane TEXT);
INSERT INTO AccInfo VALUES ('2401','img_wr','blk_wr_p');

-- Branch joints and headers picked by the outdoor unit's distKitSpecBCD / distHeaderSpecBCD.
CREATE TABLE PipeMaterial (pipeMatID INTEGER PRIMARY KEY, pipeMatTypeBCD TEXT, pipeMatSpecBCD TEXT, modelNM TEXT, maxIndoor INTEGER,
 eevIncluded BOOLEAN, remark TEXT, image TEXT, blockFront TEXT, doorCpctFrom REAL, doorCpctTo REAL, mcu2Port REAL, portMaxVol REAL,
 isType2MCU BOOLEAN, mcuPortCnt INTEGER, currentInput REAL, mcuConnection BOOLEAN, mcu2PortOpr5From REAL, mcu2PortOpr5To REAL);
INSERT INTO PipeMaterial (pipeMatID, pipeMatTypeBCD, pipeMatSpecBCD, modelNM, maxIndoor, eevIncluded, remark, image, blockFront,
 doorCpctFrom, doorCpctTo, isType2MCU, mcuConnection) VALUES
(401,'04','01','BJ-010',1,0,'Y-branch up to 15 kW','img_bj','blk_bj',0,15.0,0,0),
(402,'04','01','BJ-020',1,0,'Y-branch up to 40 kW','img_bj','blk_bj',15.0,40.0,0,0),
(501,'05','01','HD-04',4,0,'4-port header','img_hd','blk_hd',0,20.0,0,0),
(502,'05','01','HD-08',8,0,'8-port header','img_hd','blk_hd',0,40.0,0,0);

CREATE TABLE DOASConfigOutdoor (indoorID INTEGER, outdoorID INTEGER);
CREATE TABLE DOASConfigMCU (indoorID INTEGER, pipeMatID INTEGER, cnt INTEGER);

CREATE TABLE Controller (ctrlID INTEGER PRIMARY KEY, class2BCD TEXT, modelNM TEXT, upChannelCnt INTEGER, lowChannelCnt INTEGER,
 indoorCnt INTEGER, powerSpec TEXT, image TEXT, blockPlane TEXT);
INSERT INTO Controller VALUES (101,'0101','CC-64',0,2,64,'1,2,220-240,50Hz','img_cc','blk_cc'),
(102,'0203','DI-16',1,0,16,'1,2,220-240,50Hz','img_di','blk_di'),
(131,'1001','FI-01',1,0,1,'1,2,220-240,50Hz','img_fi','blk_fi');
INSERT INTO DepartNation SELECT '03', ctrlID, n.nationID FROM Controller, Nation n;

CREATE TABLE ControllerOutdoor (ctrlID INTEGER, outdoorClass2BCD TEXT, portBCD TEXT);
INSERT INTO ControllerOutdoor VALUES (101,'0101','01'),(101,'0301','01'),(101,'0401','01'),(131,'0601','01');

CREATE TABLE ControllerLine (upCtrlID INTEGER, lowCtrlID INTEGER, upChannelNo INTEGER, lowChannelNo INTEGER, portBCD TEXT, isSameLevel BOOLEAN);
INSERT INTO ControllerLine VALUES (101,102,-1,-1,'01',0),(101,131,-1,-1,'01',0);

-- German ('03') as a second language: its code, and the names of the codes and indoor types as in English.
-- Keep these last, so that they copy every name added above them.
INSERT INTO BaseCode VALUES ('02','03','Deutsch',2);
INSERT INTO BaseCodeNaming VALUES ('02','03','02','Deutsch');
INSERT INTO BaseCodeNaming SELECT groupCD, baseCD, '03', name FROM BaseCodeNaming WHERE langBCD = '02';
INSERT INTO IndoorType SELECT indoorClass2BCD, indoorTypeID, '03', name FROM IndoorType WHERE langBCD = '02';
