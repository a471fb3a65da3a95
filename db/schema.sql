-- Tables of the transfer-in order form (PostgreSQL)
create table tblMember (
    sGroupId varchar(20) primary key,
    sMemberName varchar(100) not null,
    sAddress1 varchar(100) not null default '',
    sAddress2 varchar(100) not null default '',
    sAddress3 varchar(100) not null default '',
    bSiteMember boolean not null default false
);
create table tblUser (
    nUserUniqueId serial primary key,
    sLoginUserId varchar(20) not null unique,
    sGroupId varchar(20) not null references tblMember,
    sMFExchangeId varchar(5) not null default '1',
    bActive boolean not null default true,
    bAdmin boolean not null default false
);
create table tblAMC (
    sAMCCode varchar(10) primary key,
    sAMCName varchar(100) not null,
    bTransferIn boolean not null default true
);
create table tblScheme (
    nSchemeCode integer primary key,
    sAMCCode varchar(10) not null references tblAMC,
    sSchemeName varchar(150) not null,
    bTransferIn boolean not null default true
);
create table tblOnlineFolio (
    sAMCCode varchar(10) not null references tblAMC,
    sClientAccountNo varchar(20) not null,
    sLoginUserId varchar(20) not null references tblUser (sLoginUserId),
    sGroupId varchar(20) not null references tblMember,
    primary key (sAMCCode, sClientAccountNo)
);
create table tblTIOrder (
    nFormNo serial primary key,
    nUserUniqueId integer not null references tblUser,
    dtModifiedTime timestamp not null default now()
);
create table tblTIOrderDetail (
    nDetailId serial primary key,
    nFormNo integer not null references tblTIOrder,
    nSchemeCode integer not null references tblScheme,
    sExistingFolioNo varchar(20) not null,
    nExistingUnits numeric(18, 3) not null check (nExistingUnits > 0),
    nMergeOnline smallint not null,
    sOnlineFolio varchar(20) not null default ''
);
