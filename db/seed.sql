-- A small seed: the broker, AMCs, schemes, clients and their online folios
insert into tblMember values ('FT01', 'Fortune Securities Ltd', 'Broking House, 12 MG Road', 'Fort', 'Mumbai 400001', true);
insert into tblAMC values ('HDF', 'HDFC Mutual Fund', true), ('ICI', 'ICICI Prudential Mutual Fund', true),
    ('SBI', 'SBI Mutual Fund', true), ('UTI', 'UTI Mutual Fund', false);
insert into tblScheme values (101, 'HDF', 'HDFC Top 100 Fund', true), (102, 'HDF', 'HDFC Mid-Cap Opportunities Fund', true),
    (103, 'HDF', 'HDFC Liquid Fund', false), (201, 'ICI', 'ICICI Prudential Bluechip Fund', true),
    (202, 'ICI', 'ICICI Prudential Value Discovery Fund', true), (301, 'SBI', 'SBI Small Cap Fund', false),
    (401, 'UTI', 'UTI Nifty 50 Index Fund', true);
-- C1001 has two online folios at HDFC, C1002 none; C1003 is inactive, C1004 trades on exchange 2, A9001 is an administrator
insert into tblUser (sLoginUserId, sGroupId, sMFExchangeId, bActive, bAdmin) values
    ('C1001', 'FT01', '1', true, false), ('C1002', 'FT01', '1', true, false), ('C1003', 'FT01', '1', false, false),
    ('C1004', 'FT01', '2', true, false), ('A9001', 'FT01', '1', true, true);
insert into tblOnlineFolio values ('HDF', 'HD1001/01', 'C1001', 'FT01'), ('HDF', 'HD1001/02', 'C1001', 'FT01'),
    ('HDF', 'HD3003/01', 'C1003', 'FT01');
-- C1003 placed form 1 while still active
insert into tblTIOrder (nUserUniqueId) select nUserUniqueId from tblUser where sLoginUserId = 'C1003';
insert into tblTIOrderDetail (nFormNo, nSchemeCode, sExistingFolioNo, nExistingUnits, nMergeOnline) values (1, 101, 'INACT01', 10, 0);
